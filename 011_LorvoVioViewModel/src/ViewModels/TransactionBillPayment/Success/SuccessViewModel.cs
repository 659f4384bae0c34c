using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Success
{
    /// <summary>
    /// The paid bill with the bank's message and reference; Okay returns to the accounts.
    /// </summary>
    public class SuccessViewModel : SharedSuccessViewModel<ParameterBillPayment>
    {
        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        public ICommand PrimaryActionCommand { get; }

        /// <summary>
        /// Offered only to holders who can administer the portfolio, as on the other success
        /// screens.
        /// </summary>
        public ICommand NoticeOfPaymentCommand { get; private set; }

        public override void Prepare(ParameterBillPayment parameter)
        {
            var payment = parameter.Payment;
            Amount = payment.Amount;
            TransactionID = payment.ExecuteTransactionReferenceNumber;
            TransactionMessage = payment.TransactionMessage;
            Recipient = ReviewViewModel.CreateRecipient(payment);
            Account = ReviewViewModel.CreateAccount(payment);
            TransactionDetails = parameter.ListItemTransactionDetailReview;

            if (StateModel.AccountHolder.CanAdministerPortfolio)
            {
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(payment.ExecuteTransactionReferenceNumber);
            }
        }
    }
}
