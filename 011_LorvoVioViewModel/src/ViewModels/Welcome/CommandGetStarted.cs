using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.MenuPreLoginMain;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Welcome
{
    /// <summary>
    /// Opens the gateway session (the handshake) with a new menu for it, then the pre-login shell,
    /// whose menu and login both talk to the gateway.
    /// </summary>
    public class CommandGetStarted : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandGetStarted(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A refused handshake throws, so the shell is not opened without a session.
            if (!StateModel.Application.GatewaySessionEstablished)
            {
                await StateModel.Application.EstablishGatewaySessionAsync();
                StateModel.StartSession();
            }

            await _navigationService.Navigate<MenuPreLoginMainViewModel>();
        }
    }
}
