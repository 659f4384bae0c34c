/*
 * Builds the bank picker for the GhIPSS beneficiary screen. The parameter's bank list is sorted by
 * name, split into groups keyed by the upper-cased first letter, and shown through the shared item
 * selector. A picked item is written into the view model's SelectedBank field, whose Value change
 * makes the view model recheck verification. A null result leaves the selection untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment
{
    public class CommandBeneficiaryBank : CommandBaseAsynchronous
    {
        private readonly BeneficiaryNewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandBeneficiaryBank(BeneficiaryNewViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var listParameter = GenerateSelectorParameterWithBankList(_viewModel.Parameter);

            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(listParameter);
            
            if (result != null)
            {
                _viewModel.SelectedBank.Value = result;
            }
        }

        private static ParameterSharedItemSelector GenerateSelectorParameterWithBankList(ParameterNewRecipientGhIPSSInstantPayment parameter)
        {
            var items = GetGroupedAndSortedBankBranches(parameter.BankList);

            return new ParameterSharedItemSelector { Items = items, IsGrouped = true };
        }

        public static List<GroupedListItem> GetGroupedAndSortedBankBranches(IEnumerable<BankBranch> bankBranches)
        {
            // Copies the input so the sort does not reorder the caller's list.
            var branches = new List<BankBranch>(bankBranches);
            branches.Sort(BankBranchComparison);

            var sortedList = new Dictionary<char, List<BankBranch>>();
            foreach (var branch in branches)
            {
                // Null, empty or whitespace-only names fall into a group keyed by the default
                // char.
                char firstCharacter = default;
                if (!string.IsNullOrWhiteSpace(branch.BankName))
                {
                    // Leading spaces are trimmed and the letter is upper-cased, so "cedar" and "
                    // Cobalt" both land under "C".
                    firstCharacter = char.ToUpper(branch.BankName.Trim().First());
                }

                if (!sortedList.ContainsKey(firstCharacter))
                {
                    sortedList[firstCharacter] = new List<BankBranch>();
                }

                sortedList[firstCharacter].Add(branch);
            }

            // Each item shows the bank name and carries the whole BankBranch as its Tag, which
            // GetBankCode and CommandContinue read back. Items keep the sorted order within their
            // group.
            return sortedList.Select(x
                    => new GroupedListItem(x.Key.ToString(),
                        x.Value.Select(y =>
                                new ListItem(y.BankName, y, y.BankCode)).ToList()))
                .ToList();
        }

        private static int BankBranchComparison(BankBranch a, BankBranch b)
        {
            // Uses the default string comparer, under which a null name sorts before any other.
            return Comparer<string>.Default.Compare(a.BankName, b.BankName);
        }


    }

}
