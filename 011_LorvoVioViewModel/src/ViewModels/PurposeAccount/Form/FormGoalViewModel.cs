/*
 * Builds the new-goal form: seven validated fields are registered in GoalForm, and each field's
 * Value change is routed through OnFieldPropertyChanged to ShowInstallment, which rebuilds
 * InstallmentPlan and InstallmentInformation from the amount, target date and debit day. The
 * frequency tab index picks which day field is enabled and where ShowInstallment reads the debit
 * day. Continue starts disabled and follows IsTnCAccepted. The account-choice command stays null
 * until ShowDebitAccounts is given a list of accounts, and then it is rebuilt around that list.
 * Initialize runs OperationInitializeFormGoal on this view model once the base initialization has
 * finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using LorvoVio.Model;
using LorvoVio.Model.PurposeAccount;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.Form
{
    /// <summary>
    /// The new goal's form: its image (which names its category), name, amount and target date,
    /// how often and on which day it is paid into, and from which account. While the amount, date
    /// and day are known it shows what each contribution will be.
    /// </summary>
    public class FormGoalViewModel : MvxViewModel
    {
        /// <summary>
        /// Kept so that ShowDebitAccounts can build the account picker after construction.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        private int _selectedFilterDebitTypeIndex;
        private bool _isTnCAccepted;
        private string _installmentInformation;
        private ICommand _chooseDebitFromAccountCommand;
        /// <summary>
        /// Held as the concrete type because IsTnCAccepted switches its IsEnabled.
        /// </summary>
        private readonly CommandContinue _continueCommand;

        public Obsato.DotNetStandard.ViewModel.Input.Form GoalForm { get; } = new Obsato.DotNetStandard.ViewModel.Input.Form();

        /// <summary>
        /// Holds the chosen ListItemGoalImage.
        /// </summary>
        public FormField GoalImage { get; }
        public FormField GoalName { get; }
        public FormField GoalAmount { get; }
        public FormField GoalTargetDate { get; }
        public FormField DebitFromAccount { get; }

        /// <summary>
        /// The weekday of a weekly contribution, as a ListItem whose Tag is the WeekDay; only the
        /// field of the chosen frequency is enabled, and so validated.
        /// </summary>
        public FormField WeeklyDay { get; }

        /// <summary>
        /// The day of the month of a monthly contribution, "1" to "31".
        /// </summary>
        public FormField MonthlyDay { get; }

        /// <summary>
        /// Null while no image has been picked, or when Value holds anything other than a
        /// ListItemGoalImage, because of the as cast.
        /// </summary>
        public ListItemGoalImage SelectedGoalImage => GoalImage.Value as ListItemGoalImage;

        /// <summary>
        /// The currency code's name, not a sign. It stands in front of the amount in the
        /// minimum-amount message.
        /// </summary>
        public string CurrencySymbol => StateModel.CountryCustomisation.ISOCurrencyCode.ToString();

        /// <summary>
        /// The earliest target date, where the date picker opens.
        /// </summary>
        public DateTime GoalTargetMinimumDate { get; } = DateTime.Today.AddDays(1);

        /// <summary>
        /// Where the country pays into goals monthly only, no frequency is offered.
        /// </summary>
        public bool UseDefaultFrequency => StateModel.CountryCustomisation.UseMonthlyFrequencyOnly;

        /// <summary>
        /// The order must stay in step with Frequency: entry 0 is monthly and entry 1 is weekly.
        /// </summary>
        public List<string> TabFilterDebitType { get; } = new List<string> { Resources.FrequencyMonthly, Resources.FrequencyWeekly };

        /// <summary>
        /// 0 for monthly contributions, 1 for weekly.
        /// </summary>
        public int SelectedFilterDebitTypeIndex
        {
            get => _selectedFilterDebitTypeIndex;
            set
            {
                // SetProperty returns true only when the index changes, so tapping the tab that is
                // already selected does not recompute the plan.
                if (SetProperty(ref _selectedFilterDebitTypeIndex, value))
                {
                    ShowFrequency();
                }
            }
        }

        /// <summary>
        /// Any index other than 1, such as 0 or -1, counts as monthly.
        /// </summary>
        public InstallmentFrequencyType Frequency => SelectedFilterDebitTypeIndex == 1 ? InstallmentFrequencyType.Weekly : InstallmentFrequencyType.Monthly;
        public bool IsMonthlyFrameVisible => Frequency == InstallmentFrequencyType.Monthly;
        public bool IsWeeklyFrameVisible => Frequency == InstallmentFrequencyType.Weekly;

        public string InstallmentInformation
        {
            get => _installmentInformation;
            private set => SetProperty(ref _installmentInformation, value);
        }

        /// <summary>
        /// Continue is offered only once the terms are accepted.
        /// </summary>
        public bool IsTnCAccepted
        {
            get => _isTnCAccepted;
            set
            {
                // Continue follows every assignment, even when the value is unchanged.
                SetProperty(ref _isTnCAccepted, value);
                _continueCommand.IsEnabled = value;
            }
        }

        public ICommand ChooseGoalImageCommand { get; }
        public ICommand SelectAutoDebitDayCommand { get; }
        public ICommand TermsAndConditionsCommand { get; }
        public ICommand ContinueCommand => _continueCommand;

        public ICommand ChooseDebitFromAccountCommand
        {
            get => _chooseDebitFromAccountCommand;
            // The setter raises a change notification because the command is swapped once accounts
            // arrive.
            private set => SetProperty(ref _chooseDebitFromAccountCommand, value);
        }

        /// <summary>
        /// The contributions for the amount, date and day entered; null while one is missing.
        /// </summary>
        internal InstallmentPlan InstallmentPlan { get; private set; }

        public FormGoalViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;

            GoalImage = new FormField();
            GoalImage.AddValidation(new FormFieldValidationRequired(Resources.GoalImageRequiredMessage));
            GoalName = new FormField(string.Empty);
            GoalName.AddValidation(new FormFieldValidationRequired(Resources.GoalNameRequiredMessage));
            GoalAmount = FormFieldGenerator.GenerateAmountFormField();
            // The message shows the minimum without a currency sign, after the code, for example
            // "KES" and then the formatted amount.
            var minimumGoalAmount = StateModel.CountryCustomisation.MinimumGoalAmount;
            GoalAmount.AddValidation(new FormFieldValidationDoubleMinimum(minimumGoalAmount,
                string.Format(Resources.GoalAmountMinimumMessage, CurrencySymbol, CultureAwareFormatter.FormatCurrencyWithoutSymbol(StateModel.CountryCustomisation.ISOCurrencyCode, minimumGoalAmount))));
            GoalTargetDate = new FormField();
            GoalTargetDate.AddValidation(new FormFieldValidationRequired(Resources.GoalTargetDateRequiredMessage));
            // Property initializers run before this constructor body, so the comparison field
            // already holds tomorrow's date. It is fixed at construction and does not move while
            // the screen stays open.
            GoalTargetDate.AddValidation(new FormFieldValidationDateLargerThan(new FormField(value: GoalTargetMinimumDate), Resources.GoalTargetDateInThePastMessage));
            DebitFromAccount = new FormField();
            DebitFromAccount.AddValidation(new FormFieldValidationRequired(Resources.TopupDebitFromAccountRequiredMessage));
            MonthlyDay = new FormField();
            MonthlyDay.AddValidation(new FormFieldValidationRequired(Resources.GoalDebitDayRequiredMessage));
            // Starts disabled to match the initial index 0 (monthly). ShowFrequency runs only when
            // the index changes, so nothing else sets this first state.
            WeeklyDay = new FormField { IsEnabled = false };
            WeeklyDay.AddValidation(new FormFieldValidationRequired(Resources.GoalDebitDayRequiredMessage));

            // Every field joins the form for validation and is watched, so a new value in any of
            // them recomputes the installments.
            foreach (var field in new[] { GoalImage, GoalName, GoalAmount, GoalTargetDate, DebitFromAccount, MonthlyDay, WeeklyDay })
            {
                GoalForm.AddField(field);
                field.PropertyChanged += OnFieldPropertyChanged;
            }

            ChooseGoalImageCommand = new CommandChooseGoalImage(this, navigationService);
            SelectAutoDebitDayCommand = new CommandSelectAutoDebitDay(this, navigationService);
            TermsAndConditionsCommand = new CommandTermsAndConditionsDetails(navigationService);
            // Starts disabled because the terms start out not accepted.
            _continueCommand = new CommandContinue(this, navigationService) { IsEnabled = false };
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await new OperationInitializeFormGoal(this).ExecuteAsync();
        }

        internal void ShowDebitAccounts(List<Account> accounts)
        {
            // A new picker is built for each list it is given. It writes the chosen account into
            // DebitFromAccount, and the notifying setter lets the view rebind.
            ChooseDebitFromAccountCommand = new CommandSelectAccount(DebitFromAccount, accounts, _navigationService);
        }

        private void ShowFrequency()
        {
            // Only the chosen frequency's day field is enabled. The other field keeps its value
            // but is left out, as the WeeklyDay comment describes.
            MonthlyDay.IsEnabled = IsMonthlyFrameVisible;
            WeeklyDay.IsEnabled = IsWeeklyFrameVisible;
            RaisePropertyChanged(nameof(IsMonthlyFrameVisible));
            RaisePropertyChanged(nameof(IsWeeklyFrameVisible));
            // The debit day now comes from the other field, so the plan is recomputed.
            ShowInstallment();
        }

        private void OnFieldPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Value changes matter here. Changes such as IsEnabled from ShowFrequency do not
            // trigger a recompute through this path.
            if (e.PropertyName != nameof(FormField.Value))
            {
                return;
            }

            if (sender == GoalImage)
            {
                // SelectedGoalImage is computed from GoalImage, so its change has to be raised by
                // hand.
                RaisePropertyChanged(nameof(SelectedGoalImage));
            }

            ShowInstallment();
        }

        /// <summary>
        /// Works out the contributions again, e.g. "KES 5,000.00 per month, 12 times, from
        /// 15/06/2025."
        /// </summary>
        private void ShowInstallment()
        {
            // Cleared first, so that any missing or unparsable input leaves no plan and empty
            // text.
            InstallmentPlan = null;
            // Monthly reads the string from MonthlyDay, for example "15". Weekly reads the Id of
            // the WeekDay tagged on the chosen item, for example 3 becomes "3". With no selection
            // this is null and the int.TryParse below fails.
            var debitDay = IsMonthlyFrameVisible ? MonthlyDay.GetValueAsString() : ((WeeklyDay.Value as ListItem)?.Tag as WeekDay)?.Id.ToString();
            // All three inputs must be usable: the amount must parse in the current culture and be
            // above zero ("0" gives no plan), the target date must be a DateTime, and the day must
            // be an integer. NumberStyles.Number accepts group separators, so "1,000" gives 1000
            // in a culture that uses commas for grouping.
            if (decimal.TryParse(GoalAmount.GetValueAsString(), NumberStyles.Number, CultureInfo.CurrentCulture, out var amount) && amount > 0
                && GoalTargetDate.Value is DateTime targetDate && int.TryParse(debitDay, out var day))
            {
                // For example, 1,000 over 3 debits gives Ceiling(100000 / 3) / 100 = 333.34 per
                // debit. Monthly on day 15 when today is the 20th starts on the 15th of next
                // month.
                InstallmentPlan = InstallmentPlan.Create(new Money(StateModel.CountryCustomisation.ISOCurrencyCode, amount), targetDate, Frequency, day, DateTime.Today);
            }

            // The unit text follows the visible frame, which always matches the Frequency used to
            // build the plan.
            InstallmentInformation = InstallmentPlan == null ? string.Empty : string.Format(Resources.GoalFormInstallmentInformationText,
                InstallmentPlan.InstallmentAmount.Code, InstallmentPlan.InstallmentAmount.FormattedAmount,
                IsMonthlyFrameVisible ? Resources.PerMonth : Resources.PerWeek,
                InstallmentPlan.NumberOfDebits, InstallmentPlan.NextInstallmentDate.ToShortDateString());
        }
    }
}
