using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT
{
    /// <summary>
    /// Finds the branches of the bank with the SWIFT code typed, in the transfer's countries; the
    /// branch tapped goes into the field that asked, and the page closes.
    /// </summary>
    public class SearchBankSWIFTViewModel : MvxViewModel<ParameterSearchBankSWIFT>
    {
        private List<ListItemBeneficiaryBank> _searchResults;
        private bool _noSearchResultsAvailableForSwiftCode;

        public FormField Code { get; }

        /// <summary>
        /// Null before a search, so the list stays hidden.
        /// </summary>
        public List<ListItemBeneficiaryBank> SearchResults
        {
            get => _searchResults;
            private set => SetProperty(ref _searchResults, value);
        }

        public bool NoSearchResultsAvailableForSwiftCode
        {
            get => _noSearchResultsAvailableForSwiftCode;
            private set => SetProperty(ref _noSearchResultsAvailableForSwiftCode, value);
        }

        public ICommand BranchSelectedCommand { get; }

        internal ParameterSearchBankSWIFT Parameter { get; private set; }

        public SearchBankSWIFTViewModel(IMvxNavigationService navigationService)
        {
            Code = new FormField();
            Code.PropertyChanged += OnCodeChanged;
            BranchSelectedCommand = new CommandBranchSelected(this, navigationService);
        }

        public override void Prepare(ParameterSearchBankSWIFT parameter)
        {
            Parameter = parameter;
        }

        /// <summary>
        /// Searches each code typed; an answer to an older code than the one now typed is
        /// dropped.
        /// </summary>
        private async void OnCodeChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(FormField.Value))
            {
                return;
            }

            var code = Code.GetValueAsString()?.Trim().ToUpperInvariant();
            if (string.IsNullOrEmpty(code))
            {
                SearchResults = null;
                NoSearchResultsAvailableForSwiftCode = false;
                return;
            }

            var search = new OperationSearchBankSWIFT(code);
            await search.ExecuteAsync();
            if (code != Code.GetValueAsString()?.Trim().ToUpperInvariant() || search.Branches == null)
            {
                return;
            }

            var countries = Parameter.CountryList?.Select(country => country.Code).ToList();
            SearchResults = search.Branches
                .Where(branch => countries == null || countries.Count == 0 || countries.Contains(branch.Country))
                .Select(branch => new ListItemBeneficiaryBank(branch))
                .ToList();
            NoSearchResultsAvailableForSwiftCode = SearchResults.Count == 0;
        }
    }
}
