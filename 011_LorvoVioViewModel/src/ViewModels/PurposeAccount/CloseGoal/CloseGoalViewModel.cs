/*
 * Drives the close-goal screen. Prepare stores the navigation parameter, defaults the payout to
 * instant transfer, builds the destination label and reads from country settings whether another
 * transfer may be offered. The close command later reads the stored parameter and the chosen
 * transfer mode, asks the purpose-account service to close the goal, and navigates to the success
 * screen with a new parameter carrying that mode. Prepare must run before the command executes,
 * because the command dereferences Parameter without a check.
 */
using MvvmCross.Navigation;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.ViewModels;
using LorvoVio.Model.PurposeAccount;
using StateModel = LorvoVio.Model.StateModel;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.CloseGoal
{
    public class CloseGoalViewModel : MvxViewModel<ParameterClosePurposeAccount>
    {
        private bool _useInstantTransfer;
        private bool _useOtherTransfer;
        private bool _canUseOtherTransfer;
        private string _transferToAccount;
        public bool UseInstantTransfer
        {
            get => _useInstantTransfer;
            set => SetProperty(ref _useInstantTransfer, value);
        }
        public bool UseOtherTransfer
        {
            get => _useOtherTransfer;
            set => SetProperty(ref _useOtherTransfer, value);
        }

        public bool CanUseOtherTransfer
        {
            get => _canUseOtherTransfer;
            set => SetProperty(ref _canUseOtherTransfer, value);
        }

        public string TransferToAccount
        {
            get => _transferToAccount;
            set => SetProperty(ref _transferToAccount, value);
        }

        public ICommand CloseGoalAccountCommand { get; }
        internal PurposeAccountService PurposeAccountService { get; private set; }

        internal ParameterClosePurposeAccount Parameter { get; set; }
        public CloseGoalViewModel(IMvxNavigationService navigationService)
        {
            PurposeAccountService = new PurposeAccountService();
            // Passing this instance lets the command read Parameter and UseInstantTransfer when it
            // executes rather than when it is built.
            CloseGoalAccountCommand = new CommandCloseGoalAccount(this, navigationService);
        }

        public override void Prepare(ParameterClosePurposeAccount parameter)
        {
            Parameter = parameter;
            // Instant transfer is selected by default every time the screen is prepared.
            UseInstantTransfer = true;    
            // For example, name "Main Savings" and number 12345 give "main savings 12345". A null
            // name throws here.
            TransferToAccount = parameter.DebitAccountName.ToLower() + " " + parameter.DebitAccountNumber;
            CanUseOtherTransfer = StateModel.CountryCustomisation.CanUseOtherAccountTransfer;
        }
    }

    public class CommandCloseGoalAccount : CommandBaseActivityIndicatorAsync
    {
        private readonly CloseGoalViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        public CommandCloseGoalAccount(CloseGoalViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Only a goal whose status is GoalReached is closed with isPayeeAccount true, and
            // every other status passes false.
            bool isPayeeAccount = _viewModel.Parameter.GoalStatus == PurposeAccountStatusType.GoalReached;
            await _viewModel.PurposeAccountService.Close(_viewModel.Parameter.GoalAccountNumber, _viewModel.UseInstantTransfer, isPayeeAccount);
            // The success screen gets a parameter built only from the transfer flag, not from the
            // goal's details.
            await _navigationService.Navigate<CloseGoalSuccess.CloseGoalSuccessViewModel, ParameterClosePurposeAccount>(new ParameterClosePurposeAccount(_viewModel.UseInstantTransfer));
        }
    }
}
