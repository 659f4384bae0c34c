/*
 * Builds one selector item per branch and opens the shared item selector with search turned on. A
 * chosen item is written to the field given, while a cancelled selection leaves the field as it
 * was.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.CreditCardApplication;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.CreditCardOfferFeatureCoordinator
{
    /// <summary>
    /// Lets the customer pick the branch that handles the card application; the field holds the
    /// chosen ListItem, whose Tag is the CreditCardBranchDetail.
    /// </summary>
    public class CommandSelectBranch : CommandBaseAsynchronous
    {
        private readonly FormField _selectedField;
        /// <summary>
        /// Enumerated afresh on each run, so the list offered follows the sequence as it stands at
        /// that moment.
        /// </summary>
        private readonly IEnumerable<CreditCardBranchDetail> _branches;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectBranch(FormField selectedField, IEnumerable<CreditCardBranchDetail> branches, IMvxNavigationService navigationService) : base("")
        {
            _selectedField = selectedField;
            _branches = branches;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Each item shows the branch name and carries the whole branch detail as its Tag. It
            // takes the branch code's string form as its third argument.
            var items = _branches.Select(branch => new ListItem(branch.BranchName, branch, branch.BranchCode.ToString())).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items, AllowSearch = true });

            if (result != null)
            {
                _selectedField.Value = result;
            }
        }
    }
}
