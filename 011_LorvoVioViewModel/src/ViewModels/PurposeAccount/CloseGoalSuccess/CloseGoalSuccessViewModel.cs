/*
 * Success screen shown after a goal is closed. Prepare copies the transfer flag from the incoming
 * parameter and picks the closure-time text from it. The done command is built from the navigation
 * service alone.
 */
using LorvoVio.Presentation;
using MvvmCross.Navigation;
using System.Windows.Input;
using LorvoVio.ViewModel.Shared;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.CloseGoalSuccess
{
    public class CloseGoalSuccessViewModel : SharedSuccessViewModel<ParameterClosePurposeAccount>
    {
        private string _successText;
        private bool _isTransferToDebitAccount;
        private string _closureTimeIntervalText;

        public string SuccessText
        {
            get => _successText;
            set => SetProperty(ref _successText, value);
        }
        public bool IsTransferToDebitAccount
        {
            get => _isTransferToDebitAccount;
            set => SetProperty(ref _isTransferToDebitAccount, value);
        }
        public string ClosureTimeIntervalText
        {
            get => _closureTimeIntervalText;
            set => SetProperty(ref _closureTimeIntervalText, value);
        }
        public ICommand CloseGoalDoneCommand { get; }
        public CloseGoalSuccessViewModel(IMvxNavigationService navigationService)
        {
            // The command receives no reference to this view model, so it cannot depend on the
            // flags set in Prepare.
            CloseGoalDoneCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(ParameterClosePurposeAccount parameter)
        {
            IsTransferToDebitAccount = parameter.IsTransferToDebitAccount;
            // A transfer to the debit account shows no interval text. Any other transfer shows the
            // resource message about how long closure takes.
            ClosureTimeIntervalText = parameter.IsTransferToDebitAccount ? string.Empty : Resources.CloseGoalClosureTimeIntervalText;
        }
    }
}
