using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.MenuPreLoginMain;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Login
{
    /// <summary>
    /// Ends the app's side of a session (after a logout, or when the gateway says the session
    /// expired) and opens the pre-login shell on a new gateway session, with a new menu for it.
    /// </summary>
    public class OperationReturnToLogin : OperationBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public OperationReturnToLogin(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The handshake comes first: the shell's menu is asked for at once, and an expired
        /// session would refuse it. A refused handshake leaves the screen as it is.
        /// </summary>
        public override async Task ExecuteImplementationAsync()
        {
            StateModel.AccountHolder = null;
            await StateModel.Application.EstablishGatewaySessionAsync();
            StateModel.StartSession();

            await _navigationService.Navigate<MenuPreLoginMainViewModel>();
        }
    }
}
