using System.Threading.Tasks;
using System.Windows.Input;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.DebitCard;
using LorvoVio.ViewModel.Shared.ContentView.BranchLookup;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Confirms the card action chosen on the card's screen: freezing it or stopping and
    /// replacing it, for a reason from the bank's list (a replacement also needs the branch to
    /// collect the new card at), or activating it.
    /// </summary>
    public class DebitCardManagementViewModel : MvxViewModel<ParameterDebitCard>
    {
        private readonly IMvxNavigationService _navigationService;

        public DebitCardManagementViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            ShowReasonsCommand = new CommandShowReasons(this, navigationService);
            ContinueCommand = new CommandContinue(this, navigationService);
        }

        public ParameterDebitCard Parameter { get; private set; }

        public Form Form { get; } = new Form();

        /// <summary>
        /// Holds the chosen reason as a ListItem whose Tag is the bank's KeyValueInformation.
        /// </summary>
        public FormField Reason { get; } = new FormField();

        /// <summary>
        /// The branch to collect a replacement at; null for the other actions.
        /// </summary>
        public BranchLookupViewModel BranchLookup { get; private set; }

        public string ButtonTitle => Parameter?.DebitCardMenuItem?.Label;

        public ICommand ShowReasonsCommand { get; }

        public ICommand ContinueCommand { get; }

        /// <summary>
        /// The model's action for the chosen operation.
        /// </summary>
        internal DebitCardAction Action { get; private set; }

        public override void Prepare(ParameterDebitCard parameter)
        {
            Parameter = parameter;
            var debitCard = parameter.DebitCard;
            switch (parameter.DebitCardMenuItem.Id)
            {
                case DebitCardOperation.Freeze:
                    Action = debitCard.Freeze();
                    break;
                case DebitCardOperation.Replace:
                    Action = debitCard.StopReplace();
                    BranchLookup = new BranchLookupViewModel(_navigationService, Form, BranchLookupMode.Branch);
                    break;
                default:
                    Action = debitCard.Activate();
                    break;
            }

            if (Action is DebitCardActionInitialisable)
            {
                Reason.AddValidation(new FormFieldValidationRequired(Resources.ReasonRequiredMessage));
                Form.AddField(Reason);
            }
        }

        /// <summary>
        /// Freezing and replacing ask the bank first for its reasons and what it says of the
        /// action.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            if (Action is DebitCardActionInitialisable initialisable)
            {
                await new OperationInitialize(this, initialisable) { ShowActivityIndicator = true }.ExecuteAsync();
            }
        }

        internal void ShowPageHeader()
        {
            Parameter.PageHeader = Action.PageHeader;
            RaisePropertyChanged(nameof(Parameter));
        }
    }
}
