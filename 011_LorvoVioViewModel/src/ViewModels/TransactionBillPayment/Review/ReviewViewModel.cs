/*
 * Fills the review screen from a ParameterBillPayment. Prepare copies the amount and builds the
 * recipient and account summaries with the two static helpers. It reuses the detail rows already
 * in the parameter and keeps the fee message only when a fee applies. CommandMakePayment, created
 * in the constructor, reads Parameter back when executed, so Prepare must run first. The helpers
 * are internal static, and SuccessViewModel calls them to build the same summaries from the
 * executed payment.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.Recipient;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Review
{
    /// <summary>
    /// The bill payment as the bank validated it, with the rows the form prepared; making the
    /// payment executes it.
    /// </summary>
    public class ReviewViewModel : MvxViewModel<ParameterBillPayment>
    {
        public ReviewViewModel(IMvxNavigationService navigationService)
        {
            MakePaymentCommand = new CommandMakePayment(this, navigationService);
        }

        public Money Amount { get; private set; }

        public TransactionDetailRecipient Recipient { get; private set; }

        public TransactionDetailAccount Account { get; private set; }

        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }

        /// <summary>
        /// The bank's note on the fee, when one applies.
        /// </summary>
        public string TransactionChargeMessage { get; private set; }

        public ICommand MakePaymentCommand { get; }

        internal ParameterBillPayment Parameter { get; private set; }

        public override void Prepare(ParameterBillPayment parameter)
        {
            Parameter = parameter;
            var payment = parameter.Payment;
            Amount = payment.Amount;
            Recipient = CreateRecipient(payment);
            Account = CreateAccount(payment);
            // This assigns the parameter's own list, not a copy, so the rows are the ones the form
            // put there before navigating.
            TransactionDetails = parameter.ListItemTransactionDetailReview;
            // With no fee the message is null rather than empty: when IsTransactionFeeApplicable
            // is false, the result is null whatever TransactionChargeMessage holds.
            TransactionChargeMessage = payment.IsTransactionFeeApplicable ? payment.TransactionChargeMessage : null;
        }

        /// <summary>
        /// The recipient's name, then the biller and the reference paid.
        /// </summary>
        internal static TransactionDetailRecipient CreateRecipient(Model.Payment.Payment payment)
        {
            // Requires the payment to hold a RecipientDetailed with a Payee set. DetailsLine2
            // shows only ReferenceValues.Value, not its label.
            var recipient = payment.GetRecipient<RecipientDetailed>();
            return new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = recipient.Name,
                DetailsLine1 = recipient.Payee.Name,
                DetailsLine2 = recipient.Payee.ReferenceValues.Value
            };
        }

        internal static TransactionDetailAccount CreateAccount(Model.Payment.Payment payment)
        {
            // Reads SelectedFromAccount for the name and masked number, so an account must already
            // be selected on the payment before this runs.
            return new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = payment.SelectedFromAccount.Description,
                DetailsLine1 = payment.SelectedFromAccount.MaskedNumber
            };
        }
    }
}
