/*
 * Review screen shown before a goal is opened. Prepare keeps the creation parameter and formats a
 * four-row summary and a five-row details list from it. The create command later sends every
 * stored value to the purpose-account service and then navigates to the goal-created screen. The
 * view model owns the service instance and exposes both it and the parameter internally, so the
 * command reads them when it executes. Prepare must therefore run before the command, since the
 * command reads ParameterCreateGoal with no null check.
 */
using LorvoVio.Model.PurposeAccount;
using LorvoVio.Presentation.ListTransactionDetails;
using Obsato.DotNetStandard.DataTypes;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Windows.Input;
using LorvoVio.Presentation.Executables;
using System.Threading.Tasks;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalCreated;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.CreateGoalOverview
{
    public class CommandCreateGoal : CommandBaseActivityIndicatorAsync
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly CreateGoalOverviewViewModel _viewModel;
        public CommandCreateGoal(CreateGoalOverviewViewModel viewModel, IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Arguments follow the order of the service's Open method. The KYC flag is sent as the
            // text "true" or "false", because bool.ToString gives "True" or "False" and ToLower
            // lowercases it.
            await _viewModel.PurposeAccountService.Open(
                _viewModel.ParameterCreateGoal.GoalName,
                _viewModel.ParameterCreateGoal.GoalAmount,
                _viewModel.ParameterCreateGoal.GoalTargetDate,
                _viewModel.ParameterCreateGoal.GoalCategory,
                _viewModel.ParameterCreateGoal.DebitAccount.Account.Number,
                _viewModel.ParameterCreateGoal.Frequency,
                _viewModel.ParameterCreateGoal.DebitDay,
                _viewModel.ParameterCreateGoal.InstallmentAmount,
                _viewModel.ParameterCreateGoal.NextInstallmentDate,
                _viewModel.ParameterCreateGoal.NumberOfDebits,
                _viewModel.ParameterCreateGoal.IsKYCUptoDate.ToString().ToLower());

            // Navigation waits for Open to finish, so a failed open never reaches the goal-created
            // screen.
            await _navigationService.Navigate<GoalCreatedViewModel>();
        }
    }

    public class CreateGoalOverviewViewModel : MvxViewModel<ParameterCreatePurposeAccount>
    {
        private string _goalTitle;
        private GoalCategoryType _goalCategory;
        /// <summary>
        /// Both lists are rebuilt on each Prepare and raise no change notification, so a view sees
        /// only the lists present when it binds.
        /// </summary>
        public List<ListItemTransactionDetail> TransactionSummary { get; private set; }
        public List<ListItemTransactionDetail> TransactionDetails { get; private set; }

        public string GoalTitle
        {
            get => _goalTitle;
            set => SetProperty(ref _goalTitle, value);
        }
        
        public GoalCategoryType GoalCategory
        {
            get => _goalCategory;
            set => SetProperty(ref _goalCategory, value);
        }

        internal ParameterCreatePurposeAccount ParameterCreateGoal { get; private set; }
        internal PurposeAccountService PurposeAccountService { get; private set; }

        public ICommand CreateMyGoalCommand { get; }

        public CreateGoalOverviewViewModel(IMvxNavigationService navigationService)
        {
            CreateMyGoalCommand = new CommandCreateGoal(this, navigationService);
            PurposeAccountService = new PurposeAccountService();
        }

        public override void Prepare(ParameterCreatePurposeAccount parameter)
        {
            ParameterCreateGoal = parameter;
            GoalTitle = ParameterCreateGoal.GoalName;
            GoalCategory = parameter.GoalCategory;
            // Both labels stay empty when Frequency is neither Monthly nor Weekly, which leaves
            // the debit-day row and the contribution suffix blank.
            string debitFrequencyLabel = string.Empty;
            string debitFrequency = string.Empty;
            switch (ParameterCreateGoal.Frequency)
            {
                case InstallmentFrequencyType.Monthly:
                    // Days 29, 30 and 31 are missing from some months, so they are shown as the
                    // last day. For example, DebitDay "15" gives "15" followed by the monthly
                    // text, and "30" gives the last-day text. The match is an exact string
                    // comparison.
                    List<string> specialDays = new List<string> { "29", "30", "31" };
                    debitFrequencyLabel = specialDays.Contains(ParameterCreateGoal.DebitDay) ? 
                        $"{Resources.LastDay} {Resources.MonthlyContribution}" : 
                        $"{ParameterCreateGoal.DebitDay} {Resources.MonthlyContribution}";
                    debitFrequency = Resources.PerMonth;
                    break;
                case InstallmentFrequencyType.Weekly:
                    // Weekly uses DebitWeekDay instead of DebitDay.
                    debitFrequencyLabel = $"{ParameterCreateGoal.DebitWeekDay} {Resources.WeeklyContribution}";
                    debitFrequency = Resources.PerWeek;
                    break;
            }

            // The contribution row joins the currency code, the formatted amount and the per-month
            // or per-week suffix chosen above.
            TransactionSummary = new List<ListItemTransactionDetail>
            {
                new ListItemGoalDetails(Resources.GoalName, ParameterCreateGoal.GoalName, false),
                new ListItemGoalDetails(Resources.Goalamount, $"{ParameterCreateGoal.GoalAmount.Code} {ParameterCreateGoal.GoalAmount.FormattedAmount}", false),
                new ListItemGoalDetails(Resources.Targetdate, ParameterCreateGoal.GoalTargetDate.ToShortDateString(), false),
                new ListItemGoalDetails(Resources.ContributeAmount, $"{ParameterCreateGoal.InstallmentAmount.Code} {ParameterCreateGoal.InstallmentAmount.FormattedAmount} {debitFrequency}", false)
            };

            // Detail rows pass true as the third argument, while the summary rows pass false.
            TransactionDetails = new List<ListItemTransactionDetail>
            {
                new ListItemGoalDetails(Resources.DebitAccount, ParameterCreateGoal.DebitAccount.ToString(), true),
                new ListItemGoalDetails(Resources.Frequency, ParameterCreateGoal.Frequency.ToString(), true),
                new ListItemGoalDetails(Resources.DebitDay, debitFrequencyLabel, true),
                new ListItemGoalDetails(Resources.NextContribution, ParameterCreateGoal.NextInstallmentDate.ToShortDateString(), true),
                new ListItemGoalDetails(Resources.NumberOfDebits, ParameterCreateGoal.NumberOfDebits.ToString(), true)
            };
        }
    }
}
