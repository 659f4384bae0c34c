/*
 * Pops the navigation stack back to the view model type stored in the card's parameter, ending the
 * card flow on the screen it began from.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Leaves the card's flow for the screen the card was chosen on.
    /// </summary>
    public class CommandDone : CommandBaseAsynchronous
    {
        /// <summary>
        /// Used only for its card parameter and the return type on it.
        /// </summary>
        private readonly SuccessViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandDone(SuccessViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.ChangePresentation(new MvxPopPresentationHint(_viewModel.ParameterDebitCard.ReturnViewModelType, false));
        }
    }
}
