/*
 * Fills the shared success screen for a card payment from the executed Payment. It takes the
 * amount, the reference number set by execution and the gateway's message, and it builds the
 * recipient, account and detail lines with ReviewViewModel's static builders. Prepare has to run
 * before these properties hold anything. The notice-of-payment command is created only for a
 * holder who can administer the portfolio; otherwise it stays null.
 */
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Success
{
    /// <summary>
    /// The card payment carried out, with the gateway's reference and message.
    /// </summary>
    public class SuccessViewModel : SharedSuccessViewModel<Model.Payment.Payment>
    {
        public ICommand PrimaryActionCommand { get; }

        /// <summary>
        /// Null until Prepare sets it, and it stays null for a holder without portfolio
        /// administration.
        /// </summary>
        public ICommand NoticeOfPaymentCommand { get; private set; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(Model.Payment.Payment parameter)
        {
            Amount = parameter.Amount;
            TransactionID = parameter.ExecuteTransactionReferenceNumber;
            TransactionMessage = parameter.TransactionMessage;
            // These are the same builders the card review uses, so the success lines match what
            // the customer confirmed.
            Recipient = ReviewViewModel.CreateRecipient(parameter);
            Account = ReviewViewModel.CreateAccount(parameter);
            TransactionDetails = ReviewViewModel.CreateTransactionDetails(parameter);

            // As for the other payments, only holders who administer the portfolio get the notice.
            if (StateModel.AccountHolder.CanAdministerPortfolio)
            {
                // The notice is keyed by the same reference number shown as TransactionID.
                NoticeOfPaymentCommand = new CommandDownloadNoticeOfPayment(parameter.ExecuteTransactionReferenceNumber);
            }
        }
    }
}
