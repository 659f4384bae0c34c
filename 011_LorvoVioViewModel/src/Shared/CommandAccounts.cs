using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;

namespace LorvoVio.ViewModel.Shared
{
    /// <summary>
    /// Ends a flow by returning to the accounts screen; every screen above it is dropped.
    /// </summary>
    public class CommandAccounts : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandAccounts(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(AccountsViewModel), false));
        }
    }
}
