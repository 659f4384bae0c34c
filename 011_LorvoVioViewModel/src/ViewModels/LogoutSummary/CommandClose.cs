using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Login;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.LogoutSummary
{
    /// <summary>
    /// Leaves the summary for the pre-login shell, on a new gateway session for the next login.
    /// </summary>
    public class CommandClose : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandClose(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await new OperationReturnToLogin(_navigationService) { ShowActivityIndicator = true }.ExecuteAsync();
        }
    }
}
