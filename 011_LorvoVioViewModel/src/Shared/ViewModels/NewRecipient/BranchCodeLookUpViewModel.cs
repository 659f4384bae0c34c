using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ContentView.BranchLookup;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer.BranchLookUp;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient
{
    /// <summary>
    /// Finds a bank's branch for a new domestic recipient and closes with its ListItem (Tag the
    /// BankBranch), or with null when closed. In BankAndBranch mode the customer first types a
    /// city; otherwise the branches of the chosen bank, or of every bank in the country, are
    /// listed at once. Either list can be searched by branch name.
    /// </summary>
    public class BranchCodeLookUpViewModel : MvxViewModel<ParameterNewRecipientDomesticTransfer, ListItem>
    {
        private List<ListItem> _items;
        private string _citySearchCriteria;
        private string _bankBranchSearchCriteria;
        private bool _isBankBranchSearchBarVisible;
        private ICommand _searchItemsCommand;

        public ParameterNewRecipientDomesticTransfer Parameter { get; private set; }

        public List<ListItem> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        /// <summary>
        /// Null, which hides the city search, unless the lookup is in BankAndBranch mode.
        /// </summary>
        public ICommand SearchCityCommand { get; private set; }

        public string CitySearchCriteria
        {
            get => _citySearchCriteria;
            set
            {
                if (SetProperty(ref _citySearchCriteria, value))
                {
                    SearchCityCommand?.Execute(value);
                }
            }
        }

        public bool IsBankBranchSearchBarVisible
        {
            get => _isBankBranchSearchBarVisible;
            private set => SetProperty(ref _isBankBranchSearchBarVisible, value);
        }

        public string BankBranchSearchBarPlaceholder => ResourcesSharedViewModelsNewRecipient.BranchSearchPlaceholder;

        public string BankBranchSearchCriteria
        {
            get => _bankBranchSearchCriteria;
            set
            {
                if (SetProperty(ref _bankBranchSearchCriteria, value))
                {
                    _searchItemsCommand?.Execute(value);
                }
            }
        }

        public ICommand SelectItemCommand { get; }
        public ICommand CloseCommand { get; }

        public BranchCodeLookUpViewModel(IMvxNavigationService navigationService)
        {
            SelectItemCommand = new CommandSelectBranch(this, navigationService);
            CloseCommand = new CommandSelectBranch(this, navigationService, closeOnly: true);
        }

        public override void Prepare(ParameterNewRecipientDomesticTransfer parameter)
        {
            Parameter = parameter;

            if (parameter.BranchLookupMode == BranchLookupMode.BankAndBranch)
            {
                SearchCityCommand = new CommandGetSwiftCodeList(this);
            }
        }

        public override async Task Initialize()
        {
            await base.Initialize();

            if (SearchCityCommand == null)
            {
                await new OperationListBranches(this) { ShowActivityIndicator = true }.ExecuteAsync();
            }
        }

        /// <summary>
        /// Shows the branches found for the city (or, without a city, for the chosen bank) and
        /// lets them be searched; null items clear the list and hide the branch search.
        /// </summary>
        internal void SelectCity(string city, List<ListItem> items)
        {
            _searchItemsCommand = items == null ? null : new CommandSearchItems(this, items);
            Items = items ?? new List<ListItem>();
            BankBranchSearchCriteria = null;
            IsBankBranchSearchBarVisible = items != null;
        }

        /// <summary>
        /// The branches of the bank chosen on the recipient form, or of every bank in the
        /// customer's country when none is chosen yet.
        /// </summary>
        private class OperationListBranches : OperationBaseAsynchronous
        {
            private readonly BranchCodeLookUpViewModel _viewModel;

            public OperationListBranches(BranchCodeLookUpViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public override async Task ExecuteImplementationAsync()
            {
                var branches = await new Bank().ListForSwiftCode(_viewModel.Parameter.Bank?.SWIFTCode, null, StateModel.CountryCustomisation.ISOCountryCode);
                var items = branches.ConvertAll(branch => new ListItem(branch.Name + " (" + branch.Code + ")", branch, branch.BankName));
                _viewModel.SelectCity(null, items);
            }
        }

        /// <summary>
        /// Closes the lookup with the tapped branch, or with null for the close command.
        /// </summary>
        private class CommandSelectBranch : CommandBaseAsynchronous
        {
            private readonly BranchCodeLookUpViewModel _viewModel;
            private readonly IMvxNavigationService _navigationService;
            private readonly bool _closeOnly;

            public CommandSelectBranch(BranchCodeLookUpViewModel viewModel, IMvxNavigationService navigationService, bool closeOnly = false) : base("")
            {
                _viewModel = viewModel;
                _navigationService = navigationService;
                _closeOnly = closeOnly;
            }

            public override Task ExecuteImplementationAsync(object parameter)
            {
                return _navigationService.Close(_viewModel, _closeOnly ? null : parameter as ListItem);
            }
        }
    }
}
