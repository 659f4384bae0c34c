/*
 * Holds the operation and commands behind the new-goal form, each built around one
 * FormGoalViewModel. The operation loads the accounts a goal can be paid from. Two commands open a
 * selector and write the picked item into a form field; a null result leaves the field as it was.
 * The continue command validates the form and packs it into a ParameterCreatePurposeAccount for
 * the identity check. It also requires the view model's InstallmentPlan to be set, whatever the
 * fields hold.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedMonthDaySelector;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.VerifyPersonalDetails;
using MvvmCross.Navigation;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.Form
{
    /// <summary>
    /// Asks the bank for the accounts a goal can be paid from.
    /// </summary>
    public class OperationInitializeFormGoal : OperationBaseAsynchronous
    {
        private readonly FormGoalViewModel _viewModel;

        public OperationInitializeFormGoal(FormGoalViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            // Passes the awaited list straight to ShowDebitAccounts. StateModel.AccountHolder must
            // be set before this runs.
            _viewModel.ShowDebitAccounts(await StateModel.AccountHolder.ListPurposeAccounts());
        }
    }

    /// <summary>
    /// Lists the goal images by their categories' names; the one chosen goes into GoalImage.
    /// </summary>
    public class CommandChooseGoalImage : CommandBaseAsynchronous
    {
        private readonly FormGoalViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandChooseGoalImage(FormGoalViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // One item per GoalCategoryType value, in the order Enum.GetValues gives, which
            // follows the underlying values.
            var images = Enum.GetValues(typeof(GoalCategoryType)).Cast<GoalCategoryType>().Select(category => new ListItemGoalImage(category)).ToList<object>();
            var image = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(
                new ParameterSharedItemSelector { Items = images, HeaderLabel = Resources.GoalImageSelectorHeader, AllowSearch = true });
            // A null result leaves GoalImage as it was.
            if (image != null)
            {
                _viewModel.GoalImage.Value = image;
            }
        }
    }

    /// <summary>
    /// Picks the day of the month of a monthly contribution, or the weekday of a weekly one.
    /// </summary>
    public class CommandSelectAutoDebitDay : CommandBaseAsynchronous
    {
        private readonly FormGoalViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectAutoDebitDay(FormGoalViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The visible frame decides which picker opens. The monthly picker takes the current
            // day as a string and returns a string; otherwise the weekday list opens.
            if (_viewModel.IsMonthlyFrameVisible)
            {
                var day = await _navigationService.Navigate<SharedMonthDaySelectorViewModel, string, string>(_viewModel.MonthlyDay.GetValueAsString());
                if (day != null)
                {
                    _viewModel.MonthlyDay.Value = day;
                }

                return;
            }

            // Each weekday becomes a ListItem carrying the WeekDay as its tag, which
            // CommandContinue reads back through Tag.
            var weekDays = new WeekDaysList().WeekDays.Select(weekDay => new ListItem(weekDay.Day, weekDay)).ToList<object>();
            var weekDayItem = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(
                new ParameterSharedItemSelector { Items = weekDays, HeaderLabel = Resources.GoalWeekDaySelectorHeader });
            if (weekDayItem != null)
            {
                _viewModel.WeeklyDay.Value = weekDayItem;
            }
        }
    }

    /// <summary>
    /// Checks the form and takes the goal, with its contributions, on to the identity check.
    /// </summary>
    public class CommandContinue : CommandBaseAsynchronous
    {
        private readonly FormGoalViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandContinue(FormGoalViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override bool MayContinueWithExecute()
        {
            // Validate runs before IsValid is read, so the flag reflects the current values. A
            // missing InstallmentPlan blocks continuing even when every field is valid.
            _viewModel.GoalForm.Validate(out string invalidityMessage);
            return _viewModel.GoalForm.IsValid && _viewModel.InstallmentPlan != null;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var plan = _viewModel.InstallmentPlan;
            // Null when no weekday has been picked, or when the field holds something other than a
            // ListItem tagged with a WeekDay.
            var weekDay = (_viewModel.WeeklyDay.Value as ListItem)?.Tag as WeekDay;
            // The target date keeps only its date part. The amount pairs the country's ISO
            // currency code with the field's text parsed as a decimal. Installment amount, number
            // of debits and next date all come from the same plan. A monthly goal sends the picked
            // day string. A weekly one sends the WeekDay's Id as text, e.g. Id 3 gives "3", with
            // its Day in DebitWeekDay.
            var parameterCreatePurposeAccount = new ParameterCreatePurposeAccount
            {
                GoalName = _viewModel.GoalName.GetValueAsString().Trim(),
                GoalCategory = _viewModel.SelectedGoalImage.Category,
                GoalAmount = new Money(StateModel.CountryCustomisation.ISOCurrencyCode, decimal.Parse(_viewModel.GoalAmount.GetValueAsString())),
                GoalTargetDate = ((DateTime)_viewModel.GoalTargetDate.Value).Date,
                InstallmentAmount = plan.InstallmentAmount,
                DebitAccount = (ListItemAccount)_viewModel.DebitFromAccount.Value,
                Frequency = _viewModel.Frequency,
                DebitDay = _viewModel.IsMonthlyFrameVisible ? _viewModel.MonthlyDay.GetValueAsString() : weekDay.Id.ToString(),
                DebitWeekDay = weekDay?.Day,
                NumberOfDebits = plan.NumberOfDebits,
                NextInstallmentDate = plan.NextInstallmentDate
            };

            // This command makes no bank call itself; it only hands the packed parameter to the
            // identity check screen.
            await _navigationService.Navigate<VerifyPersonalDetailsViewModel, ParameterCreatePurposeAccount>(parameterCreatePurposeAccount);
        }
    }
}
