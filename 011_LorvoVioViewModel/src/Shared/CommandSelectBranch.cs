/*
 * Lets the user pick a branch for a user authorisation. Branches are first loaded through
 * OperationLoadBranches, then listed in the shared item selector, and the chosen ListItem is
 * stored in the FormField. If the load records an exception, or the selector returns null, the
 * field keeps its previous value.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.Model.UserAuthorization;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.UserAuthorization;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using LorvoVio.Model;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.Shared
{
    public class CommandSelectBranch : CommandBaseAsynchronous
    {
        private readonly UserAuthorizationViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        private readonly FormField _selectedBranch;

        internal CommandSelectBranch(UserAuthorizationViewModel viewModel, FormField selectedBranch, IMvxNavigationService navigationService) : 
            base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _selectedBranch = selectedBranch;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The operation and the selector list below both use the same UserAuthorisation
            // object, so the list reflects whatever the load left in its Branches.
            var operationLoadBranches = new OperationLoadBranches(_viewModel.ParameterUserAuthorization.UserAuthorisation);
            await operationLoadBranches.ExecuteAsync();
            // Failure is judged from the operation's Exception property after the await; a
            // non-null value skips navigation entirely.
            if (operationLoadBranches.Exception == null)
            {
                var selectorParameter = GenerateSelectorParameterWithBranchList(_viewModel.ParameterUserAuthorization.UserAuthorisation);
                var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(selectorParameter);
                if (result != null)
                {
                     // The whole ListItem is stored, not just its label, so readers of the field
                     // reach the branch object through its Tag.
                     _selectedBranch.Value = result;
                }
            }
        }

        private static ParameterSharedItemSelector GenerateSelectorParameterWithBranchList(UserAuthorization userAuth)
        {
            // The label joins name and code, e.g. name "Central" and code "014" give "Central -
            // 014"; the branch object itself becomes the tag.
            List<ListItem> items = userAuth.Branches.Select(x => new ListItem(x.Name + " - " + x.Code, x)).ToList();
            var parameter = new ParameterSharedItemSelector() { Items = items };
            return parameter;
        }
    }
}
