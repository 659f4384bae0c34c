using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    /// <summary>
    /// The customer's saved recipients, grouped by their kind, with the command that adds one of
    /// a kind chosen from the bank's list. Binds this screen to the menu entry code "BEN_MGMT".
    /// </summary>
    [MenuNavigation("BEN_MGMT")]
    public class LandingViewModel : MvxViewModel<ParameterRecipientManagementLanding>, IRecipientGroupable
    {
        private readonly IMvxNavigationService _navigationService;
        private List<ListItemRecipientGroup> _recipients;

        public List<ListItemRecipientGroup> Recipients
        {
            get => _recipients;
            set => SetProperty(ref _recipients, value);
        }

        public ParameterRecipientManagementLanding Parameter { get; private set; }

        /// <summary>
        /// The kind of recipient being added, read by the add operation.
        /// </summary>
        public ListItemRecipientCategory RecipientCategory { get; set; }

        public ICommand NewRecipientCommand { get; }
        public ICommand RecipientSelectedCommand { get; private set; }

        public LandingViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            NewRecipientCommand = new CommandNewRecipient(Resources.LandingNewRecipientCommandLabel, this, navigationService);
        }

        /// <summary>
        /// The menu opens the screen without a parameter: it then starts with a new recipient model.
        /// </summary>
        public override void Prepare() => Prepare(new ParameterRecipientManagementLanding(new Model.RecipientManagement.RecipientManagement()));

        public override void Prepare(ParameterRecipientManagementLanding parameter)
        {
            Parameter = parameter;
            RecipientSelectedCommand = new CommandRecipientSelected(_navigationService, parameter.RecipientManagement);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitializeRecipientList(this) { ShowActivityIndicator = true }.ExecuteAsync();
            GenerateRecipientsList();
        }

        /// <summary>
        /// A save or a delete reloads the model's list before coming back here, so the list is
        /// shown again from it.
        /// </summary>
        public override void ViewAppearing()
        {
            base.ViewAppearing();
            GenerateRecipientsList();
        }

        private void GenerateRecipientsList()
        {
            Recipients = Parameter.RecipientManagement.Recipients
                .OrderBy(recipient => recipient.Name)
                .GroupBy(recipient => recipient.PayCategoryLabel ?? recipient.PayCategoryType)
                .OrderBy(group => group.Key)
                .Select(group => new ListItemRecipientGroup(group.Key,
                    group.Select(recipient => new ListItemRecipient(recipient.Name, recipient.AccountNumber, recipient)).ToList()))
                .ToList();
        }

        /// <summary>
        /// Loads the customer's saved recipients into the landing screen's model.
        /// </summary>
        private class OperationInitializeRecipientList : OperationBaseAsynchronous
        {
            private readonly LandingViewModel _viewModel;

            public OperationInitializeRecipientList(LandingViewModel viewModel)
            {
                _viewModel = viewModel;
            }

            public override Task ExecuteImplementationAsync() => _viewModel.Parameter.RecipientManagement.GetRecipientList();
        }
    }
}
