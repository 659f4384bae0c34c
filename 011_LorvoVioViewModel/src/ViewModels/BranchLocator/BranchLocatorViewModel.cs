using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model.PointOfInterest;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using ModelPointOfInterestType = LorvoVio.Model.PointOfInterest.PointOfInterestType;

namespace LorvoVio.ViewModel.ViewModels.BranchLocator
{
    /// <summary>
    /// The branches and ATMs around the phone, on the map and in a list that shows all of them,
    /// the branches or the ATMs, narrowed by a search of their names and addresses. Choosing one
    /// shows it on the map, whose pin opens its detail.
    /// </summary>
    [MenuNavigation("ATM_BRANCH_LOCATOR")]
    public class BranchLocatorViewModel : MvxViewModel
    {
        /// <summary>
        /// What each of TabFilterTitles lists.
        /// </summary>
        private static readonly ModelPointOfInterestType[] FilterTypes =
        {
            ModelPointOfInterestType.ATM | ModelPointOfInterestType.Branch,
            ModelPointOfInterestType.Branch,
            ModelPointOfInterestType.ATM
        };

        private readonly PointsOfInterest _pointsOfInterest = new PointsOfInterest();
        private readonly MvxInteraction<ItemPointOfInterest> _poiSelectedInteraction = new MvxInteraction<ItemPointOfInterest>();
        private readonly ICommand _openMapCommand = new CommandOpenMap();
        private Tuple<double, double> _centerPosition;
        private List<ItemPointOfInterest> _filteredPointsOfInterest = new List<ItemPointOfInterest>();
        private int _selectedFilterIndex;
        private string _searchTerm;

        public BranchLocatorViewModel(IMvxNavigationService navigationService)
        {
            CloseCommand = new CommandClose(navigationService, this);
            SearchCommand = new CommandSearch(this);
            PointOfInterestSelectedCommand = new CommandPointOfInterestSelected(_poiSelectedInteraction);
            TabFilterTitles = new List<string> { ViewModelResources.BranchLocatorFilterAll, ViewModelResources.BranchLocatorFilterBranches, ViewModelResources.BranchLocatorFilterATMs };
        }

        /// <summary>
        /// The phone's location (latitude, longitude), once known.
        /// </summary>
        public Tuple<double, double> CenterPosition
        {
            get => _centerPosition;
            set => SetProperty(ref _centerPosition, value);
        }

        public List<ItemPointOfInterest> FilteredPointsOfInterest
        {
            get => _filteredPointsOfInterest;
            private set => SetProperty(ref _filteredPointsOfInterest, value);
        }

        public List<string> TabFilterTitles { get; }

        public int SelectedFilterIndex
        {
            get => _selectedFilterIndex;
            set
            {
                if (SetProperty(ref _selectedFilterIndex, value))
                {
                    ShowPointsOfInterest();
                }
            }
        }

        public string SearchTerm
        {
            get => _searchTerm;
            set
            {
                if (SetProperty(ref _searchTerm, value))
                {
                    ShowPointsOfInterest();
                }
            }
        }

        /// <summary>
        /// Raised with the branch or ATM chosen in the list, for the page to show on the map.
        /// </summary>
        public IMvxInteraction<ItemPointOfInterest> PoiSelectedInteraction => _poiSelectedInteraction;

        public ICommand CloseCommand { get; }

        public ICommand SearchCommand { get; }

        public ICommand PointOfInterestSelectedCommand { get; }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationLoadPointsOfInterest(this, _pointsOfInterest) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        /// <summary>
        /// Lists the places of the chosen kind whose name or address holds the search term.
        /// </summary>
        internal void ShowPointsOfInterest()
        {
            var searchTerm = SearchTerm?.Trim() ?? string.Empty;
            FilteredPointsOfInterest = _pointsOfInterest.GetFilteredPointsOfInterest(FilterTypes[SelectedFilterIndex])
                .Where(place => (place.Name ?? string.Empty).IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0
                                || (place.Address ?? string.Empty).IndexOf(searchTerm, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .Select((place, index) => new ItemPointOfInterest(place, index, _openMapCommand))
                .ToList();
        }
    }
}
