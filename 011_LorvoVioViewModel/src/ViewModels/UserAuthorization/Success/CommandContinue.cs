/*
 * Ends the authorisation flow by going to the login screen; the command parameter is ignored.
 */
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation;
using MvvmCross.Navigation;
using System.Threading.Tasks;
using LorvoVio.ViewModel.ViewModels.Login;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Success
{
    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(IMvxNavigationService navigationService)
            : base("")
            => _navigationService = navigationService;

        public async override Task ExecuteImplementationAsync(object parameter)
            => await _navigationService.Navigate<LoginViewModel>();
    }
}
