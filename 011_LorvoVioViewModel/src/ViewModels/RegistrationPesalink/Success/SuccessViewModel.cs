using System.Windows.Input;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.RegistrationPesalink.Success
{
    /// <summary>
    /// The bank linked or unlinked the account: its message, and Done returning to the accounts.
    /// </summary>
    public class SuccessViewModel : MvxViewModel<ParameterRegistrationPesalink>
    {
        public string Message { get; private set; }
        public ICommand DoneCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandAccounts(navigationService);
        }

        public override void Prepare(ParameterRegistrationPesalink parameter)
        {
            Message = parameter.Model.ConfirmResult;
        }
    }
}
