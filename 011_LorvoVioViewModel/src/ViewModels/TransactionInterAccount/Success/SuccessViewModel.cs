/*
 * Fills the shared success screen once an inter-account transfer has been executed. Prepare ends
 * the analytics flow and copies the amount and reference details from the model. It offers a
 * notice of payment only to portfolio administrators and shows the same recipient and account
 * blocks as the review.
 */
using LorvoVio.Model;
using LorvoVio.Model.Internals;
using LorvoVio.Presentation;
using LorvoVio.Presentation.ContentViewTransactionReview;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using System.Windows.Input;

namespace LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Success
{
    /// <summary>
    /// 
    /// </summary>
    public class SuccessViewModel : SharedSuccessViewModel<ParameterInterAccountTransfer>
    {
        /// <summary>
        /// 
        /// </summary>
        public ICommand PrimaryActionCommand { get; }

        /// <summary>
        /// 
        /// </summary>
        public ICommand NoticeOfPaymentCommand { get; private set; }

        internal ParameterInterAccountTransfer Parameter { get; private set; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationService"></param>
        public SuccessViewModel(MvvmCross.Navigation.IMvxNavigationService navigationService)
        {
            // The primary action is CommandAccounts.
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        public override void Prepare(ParameterInterAccountTransfer parameter)
        {
            // Ends the flow that FormViewModel.Initialize started.
            StateViewModel.Analytics.LogFlowEnd(Flow.TransactionsAccountToAccount);

            Parameter = parameter;
            Amount = Parameter.InterAccountTransfer.Amount;
            // TransactionDetails must be non-null here. Reaching this screen presumes that
            // executing the transfer filled it.
            TransactionID = parameter.InterAccountTransfer.TransactionDetails.ReferenceNumber;
            TransactionMessage = parameter.InterAccountTransfer.TransactionDetails.TransactionMessage;

            // For other account holders, NoticeOfPaymentCommand stays null.
            if (StateModel.AccountHolder.CanAdministerPortfolio)
            {
                // The notice is tied to the same reference number shown as the transaction ID.
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(parameter.InterAccountTransfer.TransactionDetails.ReferenceNumber);
            }

            // Same recipient and account blocks as ReviewViewModel.Prepare builds.
            Recipient = new TransactionDetailRecipient
            {
                Label = TransactionsViewModelResources.RecipientLabel,
                Description = Parameter.InterAccountTransfer.ToAccount.Description,
                DetailsLine1 = Parameter.InterAccountTransfer.ToAccount.MaskedNumber,

            };

            Account = new TransactionDetailAccount
            {
                Label = TransactionsViewModelResources.AccountLabel,
                Account = Parameter.InterAccountTransfer.FromAccount.Description,
                DetailsLine1 = Parameter.InterAccountTransfer.FromAccount.MaskedNumber
            };
        }
    }
}
