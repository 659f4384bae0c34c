/*
 * Shows a PesaLink transfer after the bank has validated it, all from the shared Parameter.
 * Prepare reads the model's ValidateTransactionResult for the amount, recipient, reason and fee
 * message, and the model's selected account for the paying account. The three static builders are
 * also used by the PesaLink success screen, so both screens show the same lines. Make payment runs
 * no transfer here; it calls Execute on the ITransactionsPesalink the Parameter carries, which is
 * the form.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Resources;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Review
{
    /// <summary>
    /// The transfer as the bank validated it: who gets it at which bank, from which account, the
    /// reason and the charge; the payment runs through the form that started it.
    /// </summary>
    public class ReviewViewModel : MvxViewModel<ParameterPesalinkTransaction>
    {
        public string Instruction { get; } = TransactionsViewModelResources.ReviewTransactionReviewHeaderInstructionTransfer;
        public Money Amount { get; private set; }
        public TransactionDetailRecipient Recipient { get; private set; }
        public TransactionDetailAccount Account { get; private set; }
        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }
        public string TransactionChargeMessage { get; private set; }
        public ICommand MakePaymentCommand { get; }

        /// <summary>
        /// Set in Prepare, and CommandMakePayment reads it, so Prepare must have run before the
        /// command executes.
        /// </summary>
        internal ParameterPesalinkTransaction Parameter { get; private set; }

        public ReviewViewModel()
        {
            MakePaymentCommand = new CommandMakePayment(this);
        }

        public override void Prepare(ParameterPesalinkTransaction parameter)
        {
            Parameter = parameter;
            // The review holds no data of its own; it relies on the form's successful Validate
            // call having left this result on the model.
            var result = parameter.Model.ValidateTransactionResult;
            Amount = result.Amount;
            Recipient = PesalinkRecipient(parameter);
            Account = PesalinkAccount(parameter);
            TransactionDetails = PesalinkTransactionDetails(parameter);
            // When IsTransactionFeeApplicable is false the charge line is null, even if the bank
            // sent a ChargesDescription.
            TransactionChargeMessage = result.IsTransactionFeeApplicable ? result.ChargesDescription : null;
        }

        /// <summary>
        /// The recipient's name, number and bank, as the review and the success show them.
        /// </summary>
        internal static TransactionDetailRecipient PesalinkRecipient(ParameterPesalinkTransaction parameter)
        {
            var result = parameter.Model.ValidateTransactionResult;
            // The bank's phone or account line is preferred; when it is null, the identifier the
            // customer entered is shown instead.
            return new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = result.RecipientName,
                DetailsLine1 = result.RecipientAccountPhoneNumber ?? parameter.Identifier,
                DetailsLine2 = result.BankName
            };
        }

        internal static TransactionDetailAccount PesalinkAccount(ParameterPesalinkTransaction parameter)
        {
            // Taken from the account the form chose, not from the validation result.
            return new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = parameter.Model.SelectedAccount.Description,
                DetailsLine1 = parameter.Model.SelectedAccount.MaskedNumber
            };
        }

        internal static List<ListItemTransactionDetail> PesalinkTransactionDetails(ParameterPesalinkTransaction parameter)
        {
            var details = new List<ListItemTransactionDetail>();
            var reason = parameter.Model.ValidateTransactionResult.PaymentReason;
            // An empty or missing reason gives an empty list instead of a blank row.
            if (!string.IsNullOrEmpty(reason))
            {
                details.Add(new ListItemTransactionDetailItem(TransactionsViewModelResources.TransactionsReasonForPaymentLabel, reason));
            }

            return details;
        }

        private class CommandMakePayment : CommandBaseActivityIndicatorAsync
        {
            private readonly ReviewViewModel _viewModel;

            public CommandMakePayment(ReviewViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public override Task ExecuteImplementationAsync(object parameter)
            {
                // The payment and the move to success run in the form; this returns that task.
                return _viewModel.Parameter.Transaction.Execute();
            }
        }
    }
}
