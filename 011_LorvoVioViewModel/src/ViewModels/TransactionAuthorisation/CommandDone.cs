/*
 * Done command of the authorisation success screen: it asks the navigation service to pop the
 * presentation back to an existing MessagesViewModel instead of navigating to a new one.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Messages;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;

namespace LorvoVio.ViewModel.ViewModels.TransactionAuthorisation
{
    /// <summary>
    /// Ends the decision by returning to the messages; the payment's screens are dropped.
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
            // The hint names the type to pop back to; every screen above it, the detail and
            // success screens included, is removed.
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(MessagesViewModel), false));
        }
    }
}
