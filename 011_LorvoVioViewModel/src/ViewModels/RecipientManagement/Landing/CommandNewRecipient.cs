/*
 * Starts the add-recipient flow. It loads the recipient categories, lets the user pick one in the
 * shared item selector, records the choice on the landing view model and hands off to
 * OperationAddNewRecipient. A failed load or a dismissed selector ends the command with nothing
 * else changed.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    internal class CommandNewRecipient: CommandBaseAsynchronous
    {
        readonly LandingViewModel _viewModel;
        readonly IMvxNavigationService _navigationService;

        public CommandNewRecipient(string label, LandingViewModel recipientManagementLandingViewModel, IMvxNavigationService navigationService) : base(label)
        {
            _viewModel = recipientManagementLandingViewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The categories are read from the view model's RecipientManagement straight
            // afterwards, so the list operation must finish first; if it raised an exception, the
            // command stops here.
            var operation = new OperationInitializeRecipientTypeList(_viewModel) { ShowActivityIndicator = true };
            await operation.ExecuteAsync();
            if (operation.Exception == null)
            {
                // Each category becomes a ListItem labelled with its Label and tagged with a
                // ListItemRecipientCategory, so the chosen category can be recovered from the
                // result.
                var items = _viewModel.Parameter.RecipientManagement.Categories.Select(x => new ListItem(x.Label, new ListItemRecipientCategory(x), ""));  
                var p = new ParameterSharedItemSelector { Items = items.ToList() };
                
                // The selector returns the chosen ListItem, or null when it is closed without a
                // choice.
                var listItem = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(p);
                if (listItem != null)
                {
                    var clickedRecipient = listItem.Tag as ListItemRecipientCategory;
                    _viewModel.RecipientCategory = clickedRecipient;
                    StateViewModel.Analytics.LogFlowStart(Flow.BeneficiaryManagement, clickedRecipient.Id);
                    // RecipientCategory is set before this operation runs. Its Execute is called
                    // synchronously and is not awaited.
                    new OperationAddNewRecipient(_viewModel, _navigationService).Execute(null);                    
                }
            }
        }
    }
}
