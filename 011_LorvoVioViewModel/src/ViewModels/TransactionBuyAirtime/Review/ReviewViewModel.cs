/*
 * Fills the airtime review screen from the ParameterBuyAirtime. Prepare copies the amount, builds
 * the recipient and account summaries, takes the prepared detail list and keeps the fee message.
 * The same Parameter stays on the view model, so MakePurchaseCommand can execute that payment and
 * pass it on to the success screen. CreateRecipient and CreateAccount are static and internal so
 * the success screen builds identical summaries from the same payment.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.Recipient;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Review
{
    /// <summary>
    /// The purchase as the bank validated it, to be confirmed.
    /// </summary>
    public class ReviewViewModel : MvxViewModel<ParameterBuyAirtime>
    {
        /// <summary>
        /// Supplies the airtime wording, such as ReviewInstruction and ReviewPrimaryActionLabel,
        /// through the shared strings interface.
        /// </summary>
        public IStringsForTransaction StringsForTransaction { get; } = new StringsForAirtime();

        public Money Amount { get; private set; }

        public TransactionDetailRecipient Recipient { get; private set; }

        public TransactionDetailAccount Account { get; private set; }

        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }

        /// <summary>
        /// The bank's message about the fee, when one applies.
        /// </summary>
        public string TransactionChargeMessage { get; private set; }

        public ICommand MakePurchaseCommand { get; }

        internal ParameterBuyAirtime Parameter { get; private set; }

        public ReviewViewModel(IMvxNavigationService navigationService)
        {
            // The command keeps this view model and reads Parameter when it runs, so it works only
            // after Prepare.
            MakePurchaseCommand = new CommandMakePurchase(this, navigationService);
        }

        public override void Prepare(ParameterBuyAirtime parameter)
        {
            Parameter = parameter;
            Amount = parameter.Payment.Amount;
            Recipient = CreateRecipient(parameter.Payment);
            Account = CreateAccount(parameter.Payment);
            // The detail rows are taken as the parameter already holds them, not built here.
            TransactionDetails = parameter.ListItemTransactionDetailReview;
            // Null whenever IsTransactionFeeApplicable is false, even if the payment carries a
            // message.
            TransactionChargeMessage = parameter.Payment.IsTransactionFeeApplicable ? parameter.Payment.TransactionChargeMessage : null;
        }

        /// <summary>
        /// The recipient's name (when it has one) with the number, as the review and success
        /// screens show it.
        /// </summary>
        internal static TransactionDetailRecipient CreateRecipient(Model.Payment.Payment payment)
        {
            // DetailsLine1 is null when the recipient is not a RecipientDetailed or has no Payee;
            // the null-conditional calls keep that case from throwing.
            return new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = UtilitiesRecipient.GenerateSingleLineSummary(payment.SelectedRecipient),
                DetailsLine1 = payment.GetRecipient<RecipientDetailed>()?.Payee?.Name
            };
        }

        /// <summary>
        /// Describes the source account by its description and masked number. SelectedFromAccount
        /// is read without a null check, so an account must already be selected.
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
    }
}
