/*
 * Shows the transfer for confirmation before it is made. Prepare reads the InterAccountTransfer
 * model passed from the form. It builds the amount, a recipient block from the destination account
 * and an account block from the source account. It then adds optional detail rows. The two
 * commands either go back to edit or make the transfer, and both read Parameter.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModels;
using MvvmCross.ViewModels;
using System.Windows.Input;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Review
{
    /// <summary>
    /// 
    /// </summary>
    public class ReviewViewModel : MvxViewModel<ParameterInterAccountTransfer>, IViewModelCloseCommandAware
    {
        /// <summary>
        /// 
        /// </summary>
        public Money Amount { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public TransactionDetailRecipient Recipient { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public TransactionDetailAccount Account { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }

        /// <summary>
        /// Set in Prepare; CommandMakeTransfer reads it to execute the transfer and pass it on.
        /// </summary>
        internal ParameterInterAccountTransfer Parameter { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public ICommand EditDetailsCommand { get; }

        /// <summary>
        /// 
        /// </summary>
        public ICommand MakeTransferCommand { get; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationService"></param>
        public ReviewViewModel(MvvmCross.Navigation.IMvxNavigationService navigationService)
        {
            // Both commands hold this view model, so they see the Parameter that Prepare sets
            // later.
            EditDetailsCommand = new CommandEditDetails(navigationService, this);
            MakeTransferCommand = new CommandMakeTransfer(navigationService, this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        public override void Prepare(ParameterInterAccountTransfer parameter)
        {
            // Prepare runs before the view is shown, so every property below is filled before
            // binding.
            Parameter = parameter;
            Amount = Parameter.InterAccountTransfer.Amount;
            
            // The recipient block is the destination account, shown by description and masked
            // number.
            Recipient = new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = Parameter.InterAccountTransfer.ToAccount.Description,
                DetailsLine1 = Parameter.InterAccountTransfer.ToAccount.MaskedNumber,

            };

            // The account block is the source account.
            Account = new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = Parameter.InterAccountTransfer.FromAccount.Description,
                DetailsLine1 = Parameter.InterAccountTransfer.FromAccount.MaskedNumber
            };

            // Rows are added in a fixed order: reference, FX rate, FX equivalent amount. The list
            // is empty when none of them apply.
            var transactionDetails = new List<ListItemTransactionDetail>();

            // A null or empty reference adds no row.
            if (!string.IsNullOrEmpty(Parameter.InterAccountTransfer.Reference))
            {
                transactionDetails.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.ReviewLabelReference, Parameter.InterAccountTransfer.Reference));
            }

            Money quotedCurrency = Parameter.InterAccountTransfer.QuotedCurrency;

            // A quoted currency, and so an FX rate row, exists only when the model supplies one.
            if (quotedCurrency != null)
            {
                // The rate label is built from the transfer amount's currency code and the quoted
                // currency.
                string fxRate = Presentation.UtilitiesString.FormatForexRateLabel(Amount.Code, quotedCurrency);
                transactionDetails.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxRateLabel, fxRate));
            }
            var foreignExchangeEquivalentAmount = Parameter.InterAccountTransfer.ForeignExchangeEquivalentAmount;
            if (foreignExchangeEquivalentAmount != null)
            {
                // The equivalent amount is shown with its currency code after the number.
                transactionDetails.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.FxEquivalentAmountLabel, CultureAwareFormatter.FormatWithTrailingCurrencyCode(foreignExchangeEquivalentAmount)));
            }
            
            TransactionDetails = transactionDetails;
        }
    }
}
