/*
 * Prepares the top-up review from the loan's LoanTopupViewDetail, which must be present because
 * Prepare reads it without a null check. It sets the amount, the status and the submitted flag. It
 * also builds a detail row list passed through GenerateListItemTransactionDetail, and the terms
 * command from the calculation's PDF address. The confirm command starts disabled, follows
 * IsLoanTermsAccepted, and reads Parameter when run.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Presentation.ListTransactionDetails;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupReview
{
    /// <summary>
    /// Reviews a new top-up before the customer accepts its terms and confirms it, or shows a
    /// top-up already applied for with its status.
    /// </summary>
    public class LoanTopupReviewViewModel : MvxViewModel<AccountLoan>
    {
        private bool _isLoanTermsAccepted;

        public AccountLoan Parameter { get; private set; }

        /// <summary>
        /// The top-up amount asked for.
        /// </summary>
        public Money Amount { get; private set; }

        public bool IsViewAlreadySubmittedApplication { get; private set; }

        public string LoanTopupApplicationStatus { get; private set; }

        public string RequestedLoanAmountCurrencySymbol { get; private set; }

        public string RequestedLoanAmount { get; private set; }

        public List<ListItemTransactionDetail> LoanTopupDetails { get; private set; }

        /// <summary>
        /// The top-up can be confirmed only once its terms are accepted.
        /// </summary>
        public bool IsLoanTermsAccepted
        {
            get => _isLoanTermsAccepted;
            set
            {
                SetProperty(ref _isLoanTermsAccepted, value);
                // Runs on every set, so the command's enabled state tracks the checkbox even when
                // the value does not change.
                ConfirmTopupCommand.IsEnabled = value;
            }
        }

        /// <summary>
        /// The terms and conditions link in the acceptance text; it opens the terms, as
        /// CommandLoanTermsAndConditions does.
        /// </summary>
        public ICommand ForgotUsernameCommand => CommandLoanTermsAndConditions;

        /// <summary>
        /// Set in Prepare, so before that both this and ForgotUsernameCommand are null.
        /// </summary>
        public ICommand CommandLoanTermsAndConditions { get; private set; }

        /// <summary>
        /// Exposed as the concrete type so the IsLoanTermsAccepted setter can switch IsEnabled; the
        /// constructor creates it disabled.
        /// </summary>
        public CommandConfirmTopup ConfirmTopupCommand { get; }

        public LoanTopupReviewViewModel(IMvxNavigationService navigationService)
        {
            ConfirmTopupCommand = new CommandConfirmTopup(this, navigationService) { IsEnabled = false };
        }

        public override void Prepare(AccountLoan parameter)
        {
            Parameter = parameter;
            var loanDetail = parameter.LoanDetail;
            var calculation = loanDetail.LoanTopupViewDetail;

            IsViewAlreadySubmittedApplication = loanDetail.IsAlreadySubmittedApplicationDetail;
            // A calculated view amount wins over the amount on the loan detail. If both are null,
            // Amount and the two requested amount strings stay null.
            Amount = calculation.ViewAmount ?? loanDetail.LoanTopupAmount;
            LoanTopupApplicationStatus = calculation.ApplicationStatus;
            if (Amount != null)
            {
                // The number is formatted without a symbol; the symbol is kept in its own
                // property.
                RequestedLoanAmount = CultureAwareFormatter.FormatCurrencyWithoutSymbol(Amount.Code, Amount.Amount);
                RequestedLoanAmountCurrencySymbol = CurrencySymbols.GetFromCode(Amount.Code);
            }

            // The new balance and new monthly instalment are added only when the calculation has
            // them, then the payment count, which is always added.
            var rows = new List<ListItemTransactionDetail>();
            if (calculation.NewLoanAmount != null)
            {
                rows.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailNewLoanBalanceLabel, CultureAwareFormatter.FormatCurrency(calculation.NewLoanAmount)));
            }
            if (calculation.NewLoanInstallmentAmount != null)
            {
                rows.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailNewMonthlyInstalmentLabel, CultureAwareFormatter.FormatCurrency(calculation.NewLoanInstallmentAmount)));
            }
            rows.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailTotalNumberOfPaymentsLabel, calculation.NumberOfPayments.ToString(CultureInfo.CurrentCulture)));
            LoanTopupDetails = GenerateListItemTransactionDetail.Generate(calculation, rows);

            CommandLoanTermsAndConditions = new CommandDownloadPdfFromUrl(calculation.TermsAndConditionsPDFUrl);
        }
    }
}
