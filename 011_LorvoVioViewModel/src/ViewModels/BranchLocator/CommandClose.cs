/*
 * Closes the view model it was given through the MvvmCross navigation service. It returns that
 * call's task so the command base can await it.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// Leaves the locator.
    /// </summary>
    public class CommandClose : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;
        /// <summary>
        /// Typed as IMvxViewModel, so this command can close any view model; the locator passes
        /// itself.
        /// </summary>
        private readonly IMvxViewModel _viewModel;

        public CommandClose(IMvxNavigationService navigationService, IMvxViewModel viewModel) : base("")
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override Task ExecuteImplementationAsync(object parameter)
        {
            return _navigationService.Close(_viewModel);
        }
    }
}
