/*
 * Wraps navigation's Close for one fixed view model in an asynchronous command, so a screen can
 * dismiss itself and go back to the screen that opened it.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared
{
    /// <summary>
    /// Closes the given screen, returning to the one that opened it.
    /// </summary>
    public class CommandClose : CommandBaseAsynchronous
    {
        private readonly MvxViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandClose(MvxViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The command parameter is ignored; the screen closed is always the one given to the
            // constructor, and no result is passed back.
            await _navigationService.Close(_viewModel);
        }
    }
}
