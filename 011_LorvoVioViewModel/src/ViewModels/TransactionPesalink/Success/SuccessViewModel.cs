using System.Windows.Input;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Review;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionPesalink.Success
{
    /// <summary>
    /// The bank's message and reference for the transfer it made, with the same recipient and
    /// account lines as the review; Done returns to the accounts.
    /// </summary>
    public class SuccessViewModel : SharedSuccessViewModel<ParameterPesalinkTransaction>
    {
        public ICommand PrimaryActionCommand { get; }

        /// <summary>
        /// No notice of payment is offered for a PesaLink transfer, so the link stays hidden.
        /// </summary>
        public ICommand NoticeOfPaymentCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            PrimaryActionCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(ParameterPesalinkTransaction parameter)
        {
            var model = parameter.Model;
            Amount = model.ValidateTransactionResult.Amount;
            TransactionID = model.ExecuteTransactionReferenceNumber;
            TransactionMessage = model.TransactionMessage;
            Recipient = ReviewViewModel.PesalinkRecipient(parameter);
            Account = ReviewViewModel.PesalinkAccount(parameter);
            TransactionDetails = ReviewViewModel.PesalinkTransactionDetails(parameter);
        }
    }
}
