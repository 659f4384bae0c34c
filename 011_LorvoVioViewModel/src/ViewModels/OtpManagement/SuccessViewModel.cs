using System.Windows.Input;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.OtpManagement
{
    /// <summary>
    /// The new setting is kept; Done returns to the accounts.
    /// </summary>
    public class SuccessViewModel : MvxViewModel
    {
        public ICommand DoneCommand { get; }

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            DoneCommand = new CommandAccounts(navigationService);
        }
    }
}
