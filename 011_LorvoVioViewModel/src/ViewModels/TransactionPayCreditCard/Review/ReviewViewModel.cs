/*
 * Builds the card payment review from the validated payment. Prepare keeps the payment for the
 * confirm command and copies its amount. It then builds the recipient, the paying account and the
 * extra details through three static helpers that read only the payment passed in. The confirm
 * command executes this same payment object.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using LorvoVio.ViewModels;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Review
{
    /// <summary>
    /// The card payment as validated, to confirm.
    /// </summary>
    public class ReviewViewModel : MvxViewModel<Model.Payment.Payment>, IViewModelCloseCommandAware
    {
        public Money Amount { get; private set; }

        public TransactionDetailRecipient Recipient { get; private set; }

        public TransactionDetailAccount Account { get; private set; }

        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }

        public ICommand ContinueCommand { get; }

        internal Model.Payment.Payment Payment { get; private set; }

        public ReviewViewModel(IMvxNavigationService navigationService)
        {
            ContinueCommand = new CommandMakePayment(this, navigationService);
        }

        public override void Prepare(Model.Payment.Payment parameter)
        {
            Payment = parameter;
            Amount = parameter.Amount;
            Recipient = CreateRecipient(parameter);
            Account = CreateAccount(parameter);
            TransactionDetails = CreateTransactionDetails(parameter);
        }

        /// <summary>
        /// The card paid: its name, and its number where the payment has one (a saved card's
        /// masked, an entered card's as typed).
        /// </summary>
        internal static TransactionDetailRecipient CreateRecipient(Model.Payment.Payment payment)
        {
            // Only a RecipientDetailed carries a payee reference. For any other recipient, or when
            // the payee or its reference is missing, the chain yields null.
            var cardNumber = (payment.SelectedRecipient as Model.RecipientDetailed)?.Payee?.ReferenceValues?.Value;
            // A null or empty number leaves DetailsLine1 null. Any other number goes through the
            // card formatter, e.g. a typed number is formatted before it is shown.
            return new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = payment.SelectedRecipient.Name,
                DetailsLine1 = string.IsNullOrEmpty(cardNumber) ? null : UtilitiesBankCard.FormatCardNumber(cardNumber)
            };
        }

        /// <summary>
        /// The paying account is shown by its description and masked number.
        /// </summary>
        internal static TransactionDetailAccount CreateAccount(Model.Payment.Payment payment)
        {
            return new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = payment.SelectedFromAccount.Description,
                DetailsLine1 = payment.SelectedFromAccount.MaskedNumber
            };
        }

        /// <summary>
        /// The reference row, when a reference was entered.
        /// </summary>
        internal static List<ListItemTransactionDetail> CreateTransactionDetails(Model.Payment.Payment payment)
        {
            // The method never returns null; when there is no reference the list is simply empty.
            var transactionDetails = new List<ListItemTransactionDetail>();
            // Null and empty references both skip the row, but a reference made only of spaces
            // would still be added.
            if (!string.IsNullOrEmpty(payment.Reference))
            {
                transactionDetails.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.ReviewLabelReference, payment.Reference));
            }

            return transactionDetails;
        }
    }
}
