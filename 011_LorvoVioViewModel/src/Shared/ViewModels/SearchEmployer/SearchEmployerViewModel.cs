using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using ViewModelResources = LorvoVio.ViewModel.Resources.ViewModelResources;

namespace LorvoVio.ViewModel.Shared.ViewModels.SearchEmployer
{
    /// <summary>
    /// Finds the customer's employer among those the bank knows, by name; when none matches, the
    /// name may be entered as it is. The choice goes into the form field handed in: its Value is
    /// the employer's name and its Tag the Employer (whose identifier is null for an entered
    /// name).
    /// </summary>
    public class SearchEmployerViewModel : MvxViewModel<FormField>
    {
        private readonly IMvxNavigationService _navigationService;
        private FormField _field;
        private List<ListItem> _searchResults;
        private bool _noSearchResultsAvailableForEmployer;

        public FormField EmployerName { get; } = new FormField();

        /// <summary>
        /// The name entered when the search found no employer.
        /// </summary>
        public FormField InputEmployerName { get; } = new FormField();

        /// <summary>
        /// The employers found, each with its Employer as Tag; null before a search.
        /// </summary>
        public List<ListItem> SearchResults { get => _searchResults; private set => SetProperty(ref _searchResults, value); }

        public bool NoSearchResultsAvailableForEmployer { get => _noSearchResultsAvailableForEmployer; private set => SetProperty(ref _noSearchResultsAvailableForEmployer, value); }

        public ICommand EmployerNameEditCompletedCommand { get; }

        public ICommand ClearEmployerNameCommand { get; }

        public ICommand EmployerSelectedCommand { get; }

        public ICommand SaveEmployerNameCommand { get; }

        public SearchEmployerViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            InputEmployerName.AddValidation(new FormFieldValidationRequired(ViewModelResources.RequiredMessage));

            EmployerNameEditCompletedCommand = new CommandSearchEmployer(this);
            ClearEmployerNameCommand = new CommandClearEmployerName(this);
            EmployerSelectedCommand = new CommandSelectEmployer(this, false);
            SaveEmployerNameCommand = new CommandSelectEmployer(this, true);
        }

        public override void Prepare(FormField parameter)
        {
            _field = parameter;
        }

        internal async Task SearchAsync()
        {
            var employers = await new EmployerDetail().GetEmployerList(EmployerName.GetValueAsString());

            // The model gives null, not an empty list, when no employer matches.
            SearchResults = employers?.Select(employer => new ListItem(employer.Name, employer)).ToList();
            NoSearchResultsAvailableForEmployer = employers == null;
        }

        internal void Clear()
        {
            EmployerName.Value = null;
            SearchResults = null;
            NoSearchResultsAvailableForEmployer = false;
        }

        internal async Task ChooseAsync(Employer employer)
        {
            _field.Tag = employer;
            _field.Value = employer.Name;
            await _navigationService.Close(this);
        }
    }
}
