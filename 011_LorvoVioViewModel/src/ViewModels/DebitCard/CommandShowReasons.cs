/*
 * Shows the action's reasons in the shared item selector, each as a ListItem labelled with its
 * value and tagged with the reason itself. On a choice it stores that item in the Reason field,
 * where the continue command reads the key from the tag.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Offers the bank's reasons for the action in the item selector and keeps the one chosen.
    /// </summary>
    public class CommandShowReasons : CommandBaseAsynchronous
    {
        private readonly DebitCardManagementViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandShowReasons(DebitCardManagementViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var reasons = _viewModel.Action.Reasons;
            // With no reasons the selector is not opened and the field stays as it is.
            if (!reasons.Any())
            {
                return;
            }

            var parameterSelector = new ParameterSharedItemSelector { Items = reasons.Select(reason => new ListItem(reason.Value, reason)).ToList() };
            var reason = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterSelector);
            // A null result keeps any earlier choice.
            if (reason != null)
            {
                _viewModel.Reason.Value = reason;
            }
        }
    }
}
