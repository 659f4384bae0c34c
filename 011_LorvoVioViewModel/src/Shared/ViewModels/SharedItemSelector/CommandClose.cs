/*
 * Async command that closes the shared item-selector view model through MvvmCross navigation.
 */
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;
using System;
using System.Threading.Tasks;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    public class CommandClose : CommandBaseAsynchronous
    {
        private readonly SharedItemSelectorViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandClose(SharedItemSelectorViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Passes null as the ListItem result, so the caller awaiting this selector's result gets
        /// no item back.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter) => await _navigationService.Close<ListItem>(_viewModel, null);
    }
}
