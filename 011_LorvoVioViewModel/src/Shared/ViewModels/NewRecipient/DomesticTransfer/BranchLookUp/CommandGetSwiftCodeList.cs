/*
 * Two commands for the branch code lookup screen: one loads the branches of a bank in a chosen
 * city, and the other filters a loaded list by search text. CommandGetSwiftCodeList sets Items and
 * tells the view model which city was selected, while CommandSearchItems keeps its own copy of the
 * list it was built with and writes filtered subsets back to Items.
 */
using System.Linq;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using System.Threading.Tasks;
using System.Collections.Generic;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;


namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer.BranchLookUp
{
    public class CommandGetSwiftCodeList : CommandBaseActivityIndicatorAsync
    {
        private readonly BranchCodeLookUpViewModel _viewModel;

        public CommandGetSwiftCodeList(BranchCodeLookUpViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        /// <summary>
        /// Acts only in BankAndBranch mode, and the command parameter is the city. Each branch
        /// becomes a row labelled "Name (Code)", such as "Central (002)", with the bank name as
        /// detail. An empty result calls SelectCity with nulls.
        /// </summary>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            if (_viewModel.Parameter.BranchLookupMode == ContentView.BranchLookup.BranchLookupMode.BankAndBranch)
            {
                string city = parameter as string;

                var bank = new Bank();

                var branches = await bank.ListForBankInCity(city);

                var listItems = from branch in branches select new ListItem(branch.Name + " (" + branch.Code + ")", branch, branch.BankName);

                if (listItems.Any())
                {
                    // Materialised once so that Items and SelectCity receive the same row objects.
                    var items = listItems.ToList();

                    _viewModel.Items = items;
                    _viewModel.SelectCity(parameter as string, items);
                }
                else
                {
                    _viewModel.SelectCity(null, null);
                }
            }
        }
    }

    public class CommandSearchItems : CommandBase
    {
        private readonly List<ListItem> _originalItems;
        private readonly BranchCodeLookUpViewModel _viewModel;

        /// <summary>
        /// The list is copied at construction, so later changes to Items do not change what
        /// searches run against.
        /// </summary>
        public CommandSearchItems(BranchCodeLookUpViewModel viewModel, System.Collections.IList originalItems)
        {
            _viewModel = viewModel;

            if (originalItems != null)
            {
                _originalItems = originalItems.Cast<ListItem>().ToList();
            }
        }

        public override void Execute(object parameter)
        {
            var searchText = parameter?.ToString().Trim();

            // Blank or whitespace text restores the full list.
            if (string.IsNullOrWhiteSpace(searchText))
            {
                _viewModel.Items = _originalItems;
            }
            else
            {
                var filteredItems = new List<ListItem>();

                foreach (var item in _originalItems)
                {
                    if (IncludeItemInList(item, searchText))
                        filteredItems.Add(item);
                }

                _viewModel.Items = filteredItems.ToList();
            }
        }

        private bool IncludeItemInList(ListItem item, string searchText)
        {
            if (string.IsNullOrWhiteSpace(searchText))
                return true;

            // Matches against Label, or against Detail when Label is null, as a case-insensitive
            // substring in the current culture; for example, "cent" matches "Central (002)".
            var compareSource = item.Label ?? item.Detail;

            return System.Globalization.CultureInfo.CurrentCulture.CompareInfo.IndexOf(compareSource, searchText, System.Globalization.CompareOptions.IgnoreCase) >= 0;
        }
    }
}
