/*
 * Shows the country's goal-created message and button label. CreateAnotherGoalCommand opens a
 * fresh goal form through CommandAddNewSavingGoal, and GoalDoneCommand runs CommandAccounts.
 */
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalCreated
{
    /// <summary>
    /// Confirms that the goal was opened; the customer may start another or return to the
    /// accounts.
    /// </summary>
    public class GoalCreatedViewModel : MvxViewModel
    {
        /// <summary>
        /// Both texts are read from the country customisation on every get; nothing is stored.
        /// </summary>
        public string GoalCreatedSuccessfullyText => StateModel.CountryCustomisation.GoalCreatedSuccessfullyLabel;
        public string CreateAnotherGoalButtonText => StateModel.CountryCustomisation.CreateAnotherGoalButtonLabel;
        public ICommand CreateAnotherGoalCommand { get; }
        public ICommand GoalDoneCommand { get; }

        public GoalCreatedViewModel(IMvxNavigationService navigationService)
        {
            CreateAnotherGoalCommand = new CommandAddNewSavingGoal(navigationService);
            GoalDoneCommand = new CommandAccounts(navigationService);
        }
    }
}
