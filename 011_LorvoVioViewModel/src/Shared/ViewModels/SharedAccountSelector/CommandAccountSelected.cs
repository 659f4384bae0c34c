/*
 * Closes the shared account selector with the account passed as the command parameter, so that a
 * caller awaiting the navigation to the selector gets that account back.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector
{
    /// <summary>
    /// Closes the account selector with the tapped account as its result.
    /// </summary>
    public class CommandAccountSelected : CommandBaseAsynchronous
    {
        private readonly SharedAccountSelectorViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandAccountSelected(SharedAccountSelectorViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A parameter that is not a ListItemAccount closes the selector with null, which
            // CommandSelectAccount treats as a dismissal and leaves its form field unchanged.
            await _navigationService.Close(_viewModel, parameter as ListItemAccount);
        }
    }
}
