/*
 * Prepare first ends the analytics flow that matches the transfer type. It then fills the shared
 * success properties from the executed transfer, reusing the review's builders so the recipient
 * and account read the same on both screens. The notice-of-payment command is created only for a
 * holder who can administer the portfolio; for anyone else it stays null.
 */
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.Transfer;
using LorvoVio.Presentation;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Success
{
    /// <summary>
    /// The executed domestic transfer: the gateway's message and reference, with the amount,
    /// recipient and source account.
    /// </summary>
    public class SuccessViewModel : SharedSuccessViewModel<ParameterDomesticTransfer>
    {
        public ICommand PrimaryActionCommand { get; }

        public ICommand NoticeOfPaymentCommand { get; private set; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(ParameterDomesticTransfer parameter)
        {
            var controller = parameter.TransferController;
            // Any transfer type other than OnUs, not only NotOnUs, is logged as the not-on-us
            // flow.
            StateViewModel.Analytics.LogFlowEnd(controller.TransferType == TransferDomesticOnceOffType.OnUs ? Flow.DomesticOnUs : Flow.DomesticNotOnUs);

            var transfer = controller.SelectedTransfer;
            TransactionID = transfer.ExecuteTransactionReferenceNumber;
            TransactionMessage = transfer.TransactionMessage;
            Amount = transfer.Amount;
            Recipient = ReviewViewModel.CreateRecipient(transfer);
            Account = ReviewViewModel.CreateAccount(transfer);

            if (StateModel.AccountHolder.CanAdministerPortfolio)
            {
                // Uses the reference set by Execute, so the notice matches the transaction ID
                // shown on the screen.
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(transfer.ExecuteTransactionReferenceNumber);
            }
        }
    }
}
