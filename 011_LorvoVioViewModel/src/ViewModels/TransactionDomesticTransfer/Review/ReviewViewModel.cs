/*
 * Prepare reads the controller's selected transfer and copies its amount, recipient, account and
 * charge message into properties, then builds the detail rows. A row is added only when its value
 * exists, in this order: reference, exchange rate, equivalent amount. A transfer with none of the
 * three gets an empty list. The static builders are reused by the success screen so both screens
 * describe the transfer alike. MakePaymentCommand executes this same transfer.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Review
{
    /// <summary>
    /// Review of a domestic transfer the gateway has validated: amount, recipient, source account,
    /// reference and the charges the gateway stated.
    /// </summary>
    public class ReviewViewModel : MvxViewModel<ParameterDomesticTransfer>, IViewModelCloseCommandAware
    {
        public Money Amount { get; private set; }
        public TransactionDetailRecipient Recipient { get; private set; }
        public TransactionDetailAccount Account { get; private set; }
        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }
        public string TransactionChargeMessage { get; private set; }

        public ICommand MakePaymentCommand { get; }

        internal ParameterDomesticTransfer Parameter { get; private set; }

        public ReviewViewModel(IMvxNavigationService navigationService)
        {
            // The command keeps this view model and reads Parameter when it runs, so it works only
            // after Prepare.
            MakePaymentCommand = new CommandMakePayment(this, navigationService);
        }

        public override void Prepare(ParameterDomesticTransfer parameter)
        {
            Parameter = parameter;
            // Read once here; a later change of the controller's selection does not update these
            // properties.
            var transfer = parameter.TransferController.SelectedTransfer;

            Amount = transfer.Amount;
            Recipient = CreateRecipient(transfer);
            Account = CreateAccount(transfer);
            // Taken as the transfer holds it, with no fee-applicability check such as the airtime
            // review applies.
            TransactionChargeMessage = transfer.TransactionChargeMessage;

            var details = new List<ListItemTransactionDetail>();
            // Skipped when null or empty, so no blank reference row appears.
            if (!string.IsNullOrEmpty(transfer.Reference))
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.ReviewLabelReference, transfer.Reference));
            }

            // The rate label is built from the amount's currency code and the quoted currency.
            if (transfer.QuotedCurrency != null)
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxRateLabel, UtilitiesString.FormatForexRateLabel(Amount.Code, transfer.QuotedCurrency)));
            }

            if (transfer.ForeignExchangeEquivalentAmount != null)
            {
                // The equivalent amount is shown with its currency code after the number.
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxEquivalentAmountLabel, CultureAwareFormatter.FormatWithTrailingCurrencyCode(transfer.ForeignExchangeEquivalentAmount)));
            }

            TransactionDetails = details;
        }

        /// <summary>
        /// The recipient's name, account number and bank, as the review and success screens show
        /// them.
        /// </summary>
        internal static TransactionDetailRecipient CreateRecipient(TransferToRecipient transfer)
        {
            // Recipient is dereferenced three times without a check, so it must be set before this
            // is called.
            return new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = transfer.Recipient.ToString(),
                DetailsLine1 = transfer.Recipient.AccountNumber,
                DetailsLine2 = transfer.Recipient.BankName
            };
        }

        /// <summary>
        /// Describes the source account by its description and masked number; FromAccount must be
        /// set.
        /// </summary>
        internal static TransactionDetailAccount CreateAccount(TransferToRecipient transfer)
        {
            return new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = transfer.FromAccount.Description,
                DetailsLine1 = transfer.FromAccount.MaskedNumber
            };
        }
    }
}
