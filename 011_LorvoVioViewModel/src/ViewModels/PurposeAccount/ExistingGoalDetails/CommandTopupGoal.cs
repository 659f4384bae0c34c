/*
 * Ignores its parameter and passes the details view model's Parameter to the top-up form as is.
 * The form therefore works from the same ParameterExistingGoalDetails object the details view
 * model holds, including its goal and debit account.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalTopupForm;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails
{
    /// <summary>
    /// Opens the form where the customer adds money to the goal shown.
    /// </summary>
    public class CommandTopupGoal : CommandBaseAsynchronous
    {
        private readonly ExistingGoalDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandTopupGoal(ExistingGoalDetailsViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            await _navigationService.Navigate<GoalTopupFormViewModel, ParameterExistingGoalDetails>(_viewModel.Parameter);
        }
    }
}
