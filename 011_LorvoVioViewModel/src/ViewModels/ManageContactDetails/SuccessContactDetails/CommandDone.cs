/*
 * Closes the success screen by changing the presentation instead of navigating, so the stack
 * unwinds to the existing contact details page rather than pushing a new one.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails.SuccessContactDetails
{
    /// <summary>
    /// Returns to the contact details; the form and this page are dropped.
    /// </summary>
    public class CommandDone : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandDone(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The hint names the contact details view model as the page to pop back to; its
            // boolean is the hint's animation flag, here off.
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(ViewContactDetailsViewModel), false));
        }
    }
}
