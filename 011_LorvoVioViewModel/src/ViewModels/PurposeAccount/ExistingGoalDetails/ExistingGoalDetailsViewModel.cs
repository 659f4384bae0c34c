/*
 * Details screen for an existing goal account. Prepare reads the goal from the navigation
 * parameter, formats the balance and target amounts without symbols plus separate currency
 * symbols, and builds the summary rows and the transaction list. SetGoalInformation then picks the
 * message texts and the main action command from the account status and computes progress toward
 * the target. The top-up command is created in the constructor, but the close command and the main
 * action command are created during Prepare, so bindings see those two only after Prepare runs.
 * Reads of goal-specific fields cast PurposeAccountDetails to the model PurposeAccount type.
 */
using LorvoVio.Model.PurposeAccount;
using LorvoVio.Presentation.ListTransactionDetails;
using Obsato.DotNetStandard.DataTypes;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using LorvoVio.Model;
using StateModel = LorvoVio.Model.StateModel;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails
{
    using PurposeAccount = global::LorvoVio.Model.PurposeAccount.PurposeAccount;

    public class ExistingGoalDetailsViewModel : MvxViewModel<ParameterExistingGoalDetails>
    {
        private string _currentBalance;
        private string _currentBalanceCurrencySymbol;
        private string _totalAmount;
        private string _totalAmountCurrencySymbol;
        private PurposeAccountStatusType _accountStatus;
        /// <summary>
        /// Kept so that SetGoalInformation can build commands after construction.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;
        public string Title { get; private set; }
        public GoalCategoryType Category { get; private set; }
        /// <summary>
        /// The message and action texts are assigned only in SetGoalInformation and raise no change
        /// notification. Statuses that skip a text leave it null.
        /// </summary>
        public string MessageHeader { get; private set; }
        public string MessageBody1 { get; private set; }
        public string MessageBody2 { get; private set; }
        public string MessageNote { get; private set; }
        public string GoalActionText { get; private set; }
        public List<ListItemTransactionDetail> GoalSummary { get; private set; }
        public List<ListItemTransactionDetail> GoalTransactions { get; private set; }
        public string CurrentBalance
        {
            get => _currentBalance;
            set => SetProperty(ref _currentBalance, value);
        }
        public string CurrentBalanceCurrencySymbol
        {
            get => _currentBalanceCurrencySymbol;
            set => SetProperty(ref _currentBalanceCurrencySymbol, value);
        }
        public string TotalAmount
        {
            get => _totalAmount;
            set => SetProperty(ref _totalAmount, value);
        }
        public string TotalAmountCurrencySymbol
        {
            get => _totalAmountCurrencySymbol;
            set => SetProperty(ref _totalAmountCurrencySymbol, value);
        }
        public PurposeAccountStatusType AccountStatus
        {
            get => _accountStatus;
            set => SetProperty(ref _accountStatus, value);
        }
        /// <summary>
        /// Fraction of the target reached. It is set only when SetGoalInformation finds both
        /// amounts usable and otherwise stays 0.
        /// </summary>
        public double AccountProgress { get; private set; }
        public string DueDate { get; private set; }
        internal ParameterExistingGoalDetails Parameter { get; set; }
        public ICommand GoalActionCommand { get; private set; }
        public ICommand GoalTopupCommand { get; private set; }
        public ICommand GoalCloseActionCommand { get; private set; }
        public ExistingGoalDetailsViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            // Top-up exists whatever the status. The other commands wait until Prepare knows the
            // status.
            GoalTopupCommand = new CommandTopupGoal(this, _navigationService);
        }

        public override void Prepare(ParameterExistingGoalDetails parameter)
        {
            Parameter = parameter;
            // The direct cast throws InvalidCastException if PurposeAccountDetails is not the
            // model PurposeAccount.
            Title = ((PurposeAccount)Parameter.PurposeAccountDetails).Name;
            Category = ((PurposeAccount)Parameter.PurposeAccountDetails).Category;

            // A null current balance leaves CurrentBalance and its symbol null, and a null
            // CurrentBalance later stops the progress calculation.
            if (((PurposeAccount)Parameter.PurposeAccountDetails).CurrentBalance != null)
            {
                CurrentBalance = CultureAwareFormatter.FormatCurrencyWithoutSymbol(
                    ((PurposeAccount)Parameter.PurposeAccountDetails).CurrentBalance.Code,
                    ((PurposeAccount)Parameter.PurposeAccountDetails).CurrentBalance.Amount);
                CurrentBalanceCurrencySymbol = CurrencySymbols.GetFromCode(
                    ((PurposeAccount)Parameter.PurposeAccountDetails).CurrentBalance.Code);
            }

            // The same applies to the target total. A null total also leaves AccountProgress at 0.
            if (((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount != null)
            {
                TotalAmount = CultureAwareFormatter.FormatCurrencyWithoutSymbol(
                ((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount.Code,
                ((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount.Amount);
                TotalAmountCurrencySymbol = CurrencySymbols.GetFromCode(
                    ((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount.Code);
            }

            DueDate = ((PurposeAccount)Parameter.PurposeAccountDetails).DueDate;
            AccountStatus = ((PurposeAccount)Parameter.PurposeAccountDetails).Status;
            string contributionAndFrequency = string.Empty;
            string debitFrequencyLabel = string.Empty;
            // Frequency is read without the cast. Any value other than Monthly or Weekly leaves
            // both strings empty.
            switch (Parameter.PurposeAccountDetails.Frequency)
            {
                case InstallmentFrequencyType.Monthly:
                    contributionAndFrequency = $"{Parameter.PurposeAccountDetails.InstallmentAmount.Code} {Parameter.PurposeAccountDetails.InstallmentAmount.FormattedAmount} {Resources.PerMonth}";
                    // When NextInstallmentDate is null the interpolation inserts nothing, so the
                    // label is just a space and the monthly text.
                    debitFrequencyLabel = $"{Parameter.PurposeAccountDetails.NextInstallmentDate?.Day} {Resources.MonthlyContribution}";
                    break;
                case InstallmentFrequencyType.Weekly:
                    contributionAndFrequency = $"{Parameter.PurposeAccountDetails.InstallmentAmount.Code} {Parameter.PurposeAccountDetails.InstallmentAmount.FormattedAmount} {Resources.PerWeek}";
                    // Weekly shows the weekday name of the next installment date, for example
                    // "Tuesday" followed by the weekly text.
                    debitFrequencyLabel = $"{Parameter.PurposeAccountDetails.NextInstallmentDate?.DayOfWeek} {Resources.WeeklyContribution}";
                    break;
            }

            // The next-contribution row uses a fixed dd/MM/yyyy format, unlike the
            // culture-dependent short date on the creation overview. A null date gives a null
            // value.
            GoalSummary = new List<ListItemTransactionDetail>
            {
                new ListItemGoalDetails(Resources.ContributeAmount, contributionAndFrequency, true),
                new ListItemGoalDetails(Resources.DebitAccount, $"{Parameter.PurposeAccountDetails.DebitAccount.Name} {Parameter.PurposeAccountDetails.DebitAccount.Number}", true),
                new ListItemGoalDetails(Resources.Frequency, $"{Parameter.PurposeAccountDetails.Frequency}", true),
                new ListItemGoalDetails(Resources.DebitDay, $"{debitFrequencyLabel}", true),
                new ListItemGoalDetails(Resources.NextContribution, Parameter.PurposeAccountDetails.NextInstallmentDate?.ToString("dd/MM/yyyy"), true),
                new ListItemGoalDetails(Resources.NumberOfDebitsRemaining, Parameter.PurposeAccountDetails.DebitsRemaining, true)
            };

            // When Transactions is null the null-conditional skips the whole chain, so
            // GoalTransactions becomes null rather than an empty list.
            GoalTransactions = Parameter.PurposeAccountDetails.Transactions?.Select(x => new ListItemPurposeAccountTransactionDetailItem(x)).ToListNullSafe<ListItemTransactionDetail>();

            // Must come after AccountStatus and CurrentBalance are assigned above, because it
            // reads both.
            SetGoalInformation();
        }

        private void SetGoalInformation()
        {
            // The close command is created for every status, including those where closing is not
            // the main action.
            GoalCloseActionCommand = new CommandCloseGoal(this, _navigationService);
            // Statuses not listed here leave the texts and GoalActionCommand unset.
            switch (AccountStatus)
            {
                case PurposeAccountStatusType.Active:
                    GoalActionText = Resources.ActiveActionButtonText;
                    GoalActionCommand = new CommandTopupGoal(this, _navigationService);
                    break;
                case PurposeAccountStatusType.GoalReached:
                    MessageHeader = Resources.AcheivedHeader;
                    MessageBody1 = Resources.AcheivedBody1;
                    // Country codes GH and MU get the alternate second body text, and every other
                    // country gets the default one.
                    MessageBody2 = StateModel.CountryCustomisation.ISOCountryCode == "GH" || StateModel.CountryCustomisation.ISOCountryCode == "MU" ? Resources.AcheivedBodySource2 : Resources.AcheivedBody2;
                    GoalActionText = Resources.AcheivedActionButtonText;
                    // Once the goal is reached, the main action closes the goal instead of topping
                    // it up.
                    GoalActionCommand = new CommandCloseGoal(this, _navigationService);
                    break;
                case PurposeAccountStatusType.GoalDatePassed:
                    MessageHeader = Resources.GoalDatePassedHeader;
                    MessageBody1 = Resources.GoalDatePassedBody1;
                    // A passed goal date is handled like a reached goal: it uses the same button
                    // text, second-body rule and close action, but its own header and first body.
                    MessageBody2 = StateModel.CountryCustomisation.ISOCountryCode == "GH" || StateModel.CountryCustomisation.ISOCountryCode == "MU" ? Resources.AcheivedBodySource2 : Resources.AcheivedBody2;
                    GoalActionText = Resources.AcheivedActionButtonText;
                    GoalActionCommand = new CommandCloseGoal(this, _navigationService);
                    break;
                // Closing and Closed only show a message, so GoalActionText and GoalActionCommand
                // stay null for them.
                case PurposeAccountStatusType.Closing:
                    MessageBody1 = Resources.PendingClosureBody1;
                    break;
                case PurposeAccountStatusType.Closed:
                    MessageBody1 = Resources.ClosedBody1;
                    break;
                // Suspended goals keep the top-up action and add an inactive note.
                case PurposeAccountStatusType.Suspend:
                    GoalActionText = Resources.ActiveActionButtonText;
                    MessageNote = Resources.InactiveNoteMessage;
                    GoalActionCommand = new CommandTopupGoal(this, _navigationService);
                    break;
            }

            // This checks that the target amount is non-null and non-zero and that the formatted
            // balance is non-null.
            bool isTotalAmountNotZero = ((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount != null && ((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount.Amount != 0 && CurrentBalance != null;
            // CurrentBalance.Amount is dereferenced only after isTotalAmountNotZero confirms that
            // the formatted balance is non-null. That string is set only when the balance object
            // was non-null in Prepare.
            bool isAmountNotEmpty = isTotalAmountNotZero && !string.IsNullOrWhiteSpace(((PurposeAccount)Parameter.PurposeAccountDetails).CurrentBalance.Amount.ToString()) && !string.IsNullOrWhiteSpace(((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount.Amount.ToString());
            // Progress is skipped for Closing and Closed goals. Every other status, including
            // Suspend, counts.
            bool isStatusActive = AccountStatus != PurposeAccountStatusType.Closing && AccountStatus != PurposeAccountStatusType.Closed;
            if (isTotalAmountNotZero && isAmountNotEmpty && isStatusActive)
            {
                // Progress is a 0–1 fraction rounded to two places, for example 250 / 1000 = 0.25.
                // A zero target never reaches here, and a balance above target gives a value
                // over 1.
                AccountProgress = (double)Math.Round(((PurposeAccount)Parameter.PurposeAccountDetails).CurrentBalance.Amount / ((PurposeAccount)Parameter.PurposeAccountDetails).TotalSiAmount.Amount, 2);
            }
        }
    }

    /// <summary>
    /// Turns one transaction summary into a list row that keeps its reference, date and amount and
    /// builds an account label.
    /// </summary>
    public class ListItemPurposeAccountTransactionDetailItem : ListItemTransactionDetail
    {
        public string TransactionID { get; }
        public string TransactionDate { get; }
        public Money TransactionAmount { get; }
        public string TransactionAccount { get; }
        public ListItemPurposeAccountTransactionDetailItem(TransactionSummary transaction)
        {
            TransactionID = transaction.ReferenceNumber;
            TransactionDate = transaction.Date;
            TransactionAmount = transaction.Amount;
            // A missing account name falls back to the Self resource text, giving for example
            // "Self 12345". A null Account throws here.
            string account = transaction.Account.Name ?? Resources.Self;
            TransactionAccount = $"{account} {transaction.Account.Number}";
        }
    }
}
