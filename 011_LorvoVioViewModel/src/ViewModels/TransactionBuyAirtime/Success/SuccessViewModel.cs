using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Success
{
    /// <summary>
    /// The purchase the bank carried out, with its reference number and message.
    /// </summary>
    public class SuccessViewModel : SharedSuccessViewModel<ParameterBuyAirtime>
    {
        public ICommand PrimaryActionCommand { get; }

        public ICommand NoticeOfPaymentCommand { get; private set; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(ParameterBuyAirtime parameter)
        {
            var payment = parameter.Payment;
            Amount = payment.Amount;
            TransactionID = payment.ExecuteTransactionReferenceNumber;
            TransactionMessage = payment.TransactionMessage;
            Recipient = ReviewViewModel.CreateRecipient(payment);
            Account = ReviewViewModel.CreateAccount(payment);

            // As for the other payments, only a holder who administers the portfolio gets the
            // notice of payment.
            if (StateModel.AccountHolder.CanAdministerPortfolio)
            {
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(payment.ExecuteTransactionReferenceNumber);
            }
        }
    }
}
