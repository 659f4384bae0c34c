using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.CloseGoal;
using MvvmCross.Navigation;
using PurposeAccountModel = LorvoVio.Model.PurposeAccount.PurposeAccount;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails
{
    /// <summary>
    /// Opens the closing screen for the goal shown, with the debit account its funds can go back
    /// to.
    /// </summary>
    public class CommandCloseGoal : CommandBaseAsynchronous
    {
        private readonly ExistingGoalDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandCloseGoal(ExistingGoalDetailsViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var goal = _viewModel.Parameter.PurposeAccountDetails;

            // The payout choice is made on the closing screen; a debit account without a name is
            // shown as the customer's own.
            var closeParameter = new ParameterClosePurposeAccount(false)
            {
                GoalAccountNumber = ((PurposeAccountModel)goal).Number,
                GoalStatus = ((PurposeAccountModel)goal).Status,
                DebitAccountName = goal.DebitAccount?.Name ?? Resources.Self,
                DebitAccountNumber = goal.DebitAccount?.Number
            };

            await _navigationService.Navigate<CloseGoalViewModel, ParameterClosePurposeAccount>(closeParameter);
        }
    }
}
