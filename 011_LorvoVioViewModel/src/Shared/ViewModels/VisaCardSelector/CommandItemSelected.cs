/*
 * Turns a tap on a list entry into the selector's result: the entry is passed to the navigation
 * service's Close together with the view model the command was built for, so the screen awaiting
 * that view model receives it.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector
{
    /// <summary>
    /// Closes a selector with the entry tapped, which the screen that opened it awaits.
    /// </summary>
    public class CommandItemSelected<TResult> : CommandBaseAsynchronous where TResult : class
    {
        private readonly IMvxViewModelResult<TResult> _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandItemSelected(IMvxViewModelResult<TResult> viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A parameter of any other type, or null, does nothing and the selector stays open.
            if (parameter is TResult item)
            {
                await _navigationService.Close(_viewModel, item);
            }
        }
    }
}
