/*
 * Holds the two goals-list commands. The first loads a tapped goal's details into its
 * PurposeAccount object and then opens the goal's details screen with that object. The second
 * opens a blank goal form, with no parameter.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList
{
    /// <summary>
    /// Loads the tapped goal's details and transactions, then shows them.
    /// </summary>
    public class CommandListItemPurposeAccount : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandListItemPurposeAccount(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A cleared selection (null) opens nothing.
            if (parameter is ListItemPurposeAccount goal)
            {
                // The details are loaded into the same object before navigation, so the next
                // screen receives it already filled in. If loading fails, navigation does not
                // happen.
                await goal.PurposeAccount.GetDetail();
                await _navigationService.Navigate<ExistingGoalDetailsViewModel, ParameterExistingGoalDetails>(new ParameterExistingGoalDetails(goal.PurposeAccount));
            }
        }
    }

    /// <summary>
    /// Starts a new goal at its form.
    /// </summary>
    public class CommandAddNewSavingGoal : CommandBaseAsynchronous
    {
        private readonly IMvxNavigationService _navigationService;

        public CommandAddNewSavingGoal(IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // No parameter is passed; the form sets up its own fields and starts its own
            // initialization.
            await _navigationService.Navigate<FormGoalViewModel>();
        }
    }
}
