/*
 * Builds the top-up detail screen from the loan's LoanTopupViewDetail, which Prepare dereferences
 * without a null check, so the loan passed in must carry it. The payment count and instalment
 * become header strings. A row list holding the new balance and the payment count is handed, with
 * the calculation, to GenerateListItemTransactionDetail. The account chooser command is created in
 * Prepare because it needs the offer's destination accounts, and CommandContinueLoanTopup later
 * reads the chosen account and Parameter from this view model.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.SharedAccountSelector;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupDetail
{
    /// <summary>
    /// The top-up the bank worked out: the new monthly instalment over the number of payments,
    /// the new loan's terms and costs, and the account, one of those the offer names, that the
    /// top-up is paid into.
    /// </summary>
    public class LoanTopupDetailViewModel : MvxViewModel<AccountLoan>
    {
        /// <summary>
        /// Kept from the constructor because the account chooser command is built later, in
        /// Prepare.
        /// </summary>
        private readonly IMvxNavigationService _navigationService;

        public AccountLoan Parameter { get; private set; }

        public string NumberOfPayments { get; private set; }

        public string NewMonthlyInstalment { get; private set; }

        public List<ListItemTransactionDetail> LoanTopupDetails { get; private set; }

        /// <summary>
        /// Holds the chosen account as a ListItemAccount.
        /// </summary>
        public FormField DestinationAccount { get; } = new FormField();

        /// <summary>
        /// Null until Prepare runs.
        /// </summary>
        public ICommand ChooseDestinationAccountCommand { get; private set; }

        /// <summary>
        /// Leaves the top-up and returns to the accounts.
        /// </summary>
        public ICommand NoThanksCommand { get; }

        public ICommand ContinueLoanTopupCommand { get; }

        public LoanTopupDetailViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            // This required rule is what CommandContinueLoanTopup checks before continuing.
            DestinationAccount.AddValidation(new FormFieldValidationRequired(Resources.LoanTopupDetailPleaseSelectDestinationAccountValidationMessage));
            NoThanksCommand = new CommandAccounts(navigationService);
            ContinueLoanTopupCommand = new CommandContinueLoanTopup(this, navigationService);
        }

        public override void Prepare(AccountLoan parameter)
        {
            Parameter = parameter;
            var calculation = parameter.LoanDetail.LoanTopupViewDetail;

            // With 24 payments this gives "24 " followed by the month label, with the number
            // formatted for the current culture.
            NumberOfPayments = $"{calculation.NumberOfPayments.ToString(CultureInfo.CurrentCulture)} {Resources.LoanTopupDetailMonthLabel}";
            // With no instalment amount, NewMonthlyInstalment stays null.
            if (calculation.NewLoanInstallmentAmount != null)
            {
                NewMonthlyInstalment = CultureAwareFormatter.FormatCurrency(calculation.NewLoanInstallmentAmount);
            }

            var rows = new List<ListItemTransactionDetail>();
            if (calculation.NewLoanAmount != null)
            {
                rows.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailNewLoanBalanceLabel, CultureAwareFormatter.FormatCurrency(calculation.NewLoanAmount)));
            }
            rows.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailTotalNumberOfPaymentsLabel, calculation.NumberOfPayments.ToString(CultureInfo.CurrentCulture)));
            LoanTopupDetails = GenerateListItemTransactionDetail.Generate(calculation, rows);

            // When the loan has no offer detail, null is passed as the list of accounts to choose
            // from.
            ChooseDestinationAccountCommand = new CommandSelectAccount(DestinationAccount, parameter.LoanDetail.LoanTopupOfferDetail?.DestinationAccounts, _navigationService);
        }
    }
}
