using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// Closes the selector with the entry the customer tapped; a disabled entry cannot be chosen,
    /// and a cleared selection (null) chooses nothing.
    /// </summary>
    public class CommandItemSelected : CommandBaseAsynchronous
    {
        private readonly SharedItemSelectorViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandItemSelected(SharedItemSelectorViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (parameter is ListItem item && item.IsEnabled)
            {
                await _navigationService.Close(_viewModel, item);
            }
        }
    }
}
