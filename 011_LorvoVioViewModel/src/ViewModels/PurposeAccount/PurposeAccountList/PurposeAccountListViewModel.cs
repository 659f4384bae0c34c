/*
 * Shows the customer's savings goals, loaded once when the screen initializes. The load operation
 * is handed this view model, and ShowPurposeAccounts then turns the shared PurposeAccountSummary
 * into bindable texts and two lists. Each goal lands in exactly one list, split by status, and the
 * two commands only navigate, so the screen is read-only apart from them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList
{
    /// <summary>
    /// The customer's savings goals: the total saved, the goals still saving in one tab and the
    /// closed ones in the other, and the card that adds a goal.
    /// </summary>
    [MenuNavigation("GOALS")]
    public class PurposeAccountListViewModel : MvxViewModel
    {
        /// <summary>
        /// The total is kept as two texts, amount and currency symbol, so the view can lay them out
        /// separately; both are empty strings when there is no total.
        /// </summary>
        private string _totalSaved;
        private string _totalSavedCurrencySymbol;
        private List<ListItemPurposeAccount> _activeGoalAccounts;
        private List<ListItemPurposeAccount> _closedGoalAccounts;

        public string TotalSaved
        {
            get => _totalSaved;
            set => SetProperty(ref _totalSaved, value);
        }

        public string TotalSavedCurrencySymbol
        {
            get => _totalSavedCurrencySymbol;
            set => SetProperty(ref _totalSavedCurrencySymbol, value);
        }

        public List<ListItemPurposeAccount> ActiveGoalAccounts
        {
            get => _activeGoalAccounts;
            set => SetProperty(ref _activeGoalAccounts, value);
        }

        public List<ListItemPurposeAccount> ClosedGoalAccounts
        {
            get => _closedGoalAccounts;
            set => SetProperty(ref _closedGoalAccounts, value);
        }

        public string AddGoalTitle => StateModel.CountryCustomisation.PurposeAccountCardAddSavingGoal;

        public ICommand AddNewSavingGoalCommand { get; }

        /// <summary>
        /// Runs with the tapped goal's ListItemPurposeAccount.
        /// </summary>
        public ICommand ListItemPurposeAccountCommand { get; }

        /// <summary>
        /// Created with the view model and never replaced, so the load operation and
        /// ShowPurposeAccounts, which both reach it through this instance, work on the same
        /// summary.
        /// </summary>
        internal PurposeAccountSummary PurposeAccountSummary { get; } = new PurposeAccountSummary(null);

        public PurposeAccountListViewModel(IMvxNavigationService navigationService)
        {
            // Both commands only need the navigation service; the tapped item, not this view
            // model, tells the goal command which goal to open.
            AddNewSavingGoalCommand = new CommandAddNewSavingGoal(navigationService);
            ListItemPurposeAccountCommand = new CommandListItemPurposeAccount(navigationService);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // Runs after the base initialization; until the load completes the bound lists stay
            // null.
            await new OperationLoadPurposeAccounts(this).ExecuteAsync();
        }

        /// <summary>
        /// A goal being closed or closed is listed with the closed ones.
        /// </summary>
        internal void ShowPurposeAccounts()
        {
            Money totalSaved = PurposeAccountSummary.TotalSaved;
            // A null total gives empty texts rather than nulls, so the labels clear instead of
            // keeping stale values.
            TotalSavedCurrencySymbol = totalSaved == null ? string.Empty : CurrencySymbols.GetFromCode(totalSaved.Code);
            TotalSaved = totalSaved == null ? string.Empty : CultureAwareFormatter.FormatCurrencyWithoutSymbol(totalSaved.Code, totalSaved.Amount);

            // The goals are materialized once into list items, so both filters below test the same
            // objects and the portfolio is read only once.
            var goals = PurposeAccountSummary.Portfolio.ListPurposeAccounts<PurposeAccountDetails>().Select(goal => new ListItemPurposeAccount(goal)).ToList();
            // PendingClosure counts as closed, so a goal moves to the closed tab as soon as its
            // closure is requested.
            bool IsClosed(ListItemPurposeAccount goal) => goal.AccountStatus == PurposeAccountStatusType.Closed || goal.AccountStatus == PurposeAccountStatusType.PendingClosure;
            // The two filters are exact complements, so every goal appears in exactly one tab; a
            // summary with no goals gives two empty lists, not nulls.
            ActiveGoalAccounts = goals.Where(goal => !IsClosed(goal)).ToList();
            ClosedGoalAccounts = goals.Where(IsClosed).ToList();
        }
    }
}
