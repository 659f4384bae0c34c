/*
 * Closes the success screen by asking the navigation service to pop back to the recipient
 * management landing view model, rather than opening a new screen. The constructor is internal, so
 * only code in this assembly, such as the success view model, creates it.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using LorvoVio.Model.Customisation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Success
{
    public class CommandClose : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        internal CommandClose(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(LandingViewModel), false));
        }
    }
}
