using System.Windows.Input;
using LorvoVio.Presentation;
using LorvoVio.Model.TransactionLimitManagement;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Success
{
    /// <summary>
    /// The bank took the new limits; the page shows its reference and message, and Done returns
    /// to the accounts.
    /// </summary>
    public class SuccessViewModel : MvxViewModel<AccountHolderTransactionLimit>
    {
        public string SuccessText1 { get; } = TransactionsViewModelResources.TransactionLimitSuccessText1;
        public string SuccessText2 { get; } = TransactionsViewModelResources.TransactionLimitSuccessText2;
        public string TransactionReferenceIdentifier { get; private set; }
        public string TransactionMessage { get; private set; }
        public ICommand DoneCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(AccountHolderTransactionLimit parameter)
        {
            // Ends the flow that the form's constructor started.
            StateViewModel.Analytics.LogFlowEnd(Flow.TransactionLimit);
            TransactionReferenceIdentifier = parameter.TransactionReferenceNumber;
            TransactionMessage = parameter.TransactionMessage;
        }
    }
}
