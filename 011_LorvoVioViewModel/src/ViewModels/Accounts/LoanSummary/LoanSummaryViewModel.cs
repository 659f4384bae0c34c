using System.Collections.Generic;
using System.Windows.Input;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model;
using LorvoVio.Presentation.ListTransactionDetails;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary
{
    /// <summary>
    /// Shows one loan, whose detail was read before navigation: the outstanding amount, an
    /// overview of what is owed and due, the loan's details, and the top-up offer or the top-up
    /// already applied for. Every display value is fixed once in Prepare.
    /// </summary>
    public class LoanSummaryViewModel : MvxViewModel<AccountLoan>
    {
        public AccountLoan Parameter { get; private set; }

        public string Title { get; private set; }

        public string AccountNumber { get; private set; }

        public string OutstandingBalanceCurrencySymbol { get; private set; }

        public string OutstandingBalance { get; private set; }

        /// <summary>
        /// Null when the loan has no top-up to offer or show, which hides the offer.
        /// </summary>
        public string LoanTopupAmountMessage { get; private set; }

        public string LoanTopupTemplateHeaderTextMessage { get; private set; }

        public string LoanTopupTemplateButtonText { get; private set; }

        public ICommand LearnMoreCommand { get; }

        public List<ListItemTransactionDetail> AccountOverviewDetails { get; private set; }

        public List<ListItemTransactionDetail> AccountDetails { get; private set; }

        public LoanSummaryViewModel(IMvxNavigationService navigationService)
        {
            LearnMoreCommand = new CommandLearnMore(this, navigationService);
        }

        public override void Prepare(AccountLoan parameter)
        {
            Parameter = parameter;
            var loanDetail = parameter.LoanDetail;

            Title = parameter.Description;
            AccountNumber = parameter.MaskedNumber;
            var outstanding = loanDetail.OutstandingLoanAmount ?? parameter.Amount;
            if (outstanding != null)
            {
                OutstandingBalance = CultureAwareFormatter.FormatCurrencyWithoutSymbol(outstanding.Code, outstanding.Amount);
                OutstandingBalanceCurrencySymbol = CurrencySymbols.GetFromCode(outstanding.Code);
            }

            // What is owed and due first; the loan's terms and dates under Details. A value the
            // bank did not send leaves its row out.
            AccountOverviewDetails = Rows(
                (Resources.LoanSummaryPrincipalBalanceLabel, loanDetail.PrincipalBalance),
                (Resources.LoanSummaryNextInstallmentDueAmountLabel, loanDetail.NextInstallmentDueAmount),
                (Resources.LoanSummaryNextInstallmentDueDateLabel, loanDetail.NextInstallmentDueDate),
                (Resources.LoanSummaryInstallmentArrearsLabel, loanDetail.InstallmentArrears),
                (Resources.LoanSummaryPenaltyAmountLabel, loanDetail.PenaltyAmount),
                (Resources.LoanSummaryAdvanceAmountLabel, loanDetail.AdvanceAmount),
                (Resources.LoanSummarySurplusChargeFeeLabel, loanDetail.SurplusChargeFee));
            AccountDetails = Rows(
                (Resources.LoanSummarySanctionedLoanAmountLabel, loanDetail.SanctionedLoanAmount),
                (Resources.LoanSummaryStartDateLabel, loanDetail.StartDate),
                (Resources.LoanSummaryEndDateLabel, loanDetail.EndDate),
                (Resources.LoanSummaryInterestRateLabel, loanDetail.InterestRates),
                (Resources.LoanSummaryPenaltyInterestRateLabel, loanDetail.PenaltyInterestRates),
                (Resources.LoanSummaryPrincipalPaymentFrequencyLabel, loanDetail.PrincipalPaymentFrequency),
                (Resources.LoanSummaryInterestPaymentFrequencyLabel, loanDetail.InterestPaymentFrequency),
                (Resources.LoanSummaryFirstInstallmentDateLabel, loanDetail.FirstInstallmentDate),
                (Resources.LoanSummaryLastDisbursementDateLabel, loanDetail.LastDisbursmentDate));

            // A submitted top-up is shown rather than offered again (CommandLearnMore opens it).
            if (loanDetail.IsAlreadySubmittedApplicationDetail && loanDetail.LoanTopupViewDetail != null)
            {
                LoanTopupTemplateHeaderTextMessage = Resources.LoanSummaryLoanTopupTemplateHeaderMessageForViewAvailable;
                LoanTopupAmountMessage = Resources.LoanSummaryLoanTopupViewOfferMessage;
                LoanTopupTemplateButtonText = Resources.LoanSummaryLoanTopupTemplateButtonTextDetails;
            }
            else if (parameter.IsLoanTopupAvailable && loanDetail.LoanTopupOfferDetail != null)
            {
                // An offer with a pre-qualified amount starts the top-up at that amount; one
                // without lets the customer apply for the amount they choose.
                var preQualifiedAmount = loanDetail.LoanTopupOfferDetail.PreQualifiedAmount;
                parameter.LoanTopupFlow = preQualifiedAmount != null ? ProductTopupRequestType.Prequalified : ProductTopupRequestType.ClientInitiated;
                LoanTopupTemplateHeaderTextMessage = Resources.LoanSummaryLoanTopupTemplateHeaderMessageForAvailOffer;
                LoanTopupAmountMessage = preQualifiedAmount != null
                    ? string.Format(Resources.LoanSummaryLoanTopupOfferForPrequalifedAmountMessage, CultureAwareFormatter.FormatCurrency(preQualifiedAmount))
                    : Resources.LoanSummaryLoanTopupOfferCustomerInitiatedMessage;
                LoanTopupTemplateButtonText = Resources.LoanSummaryLoanTopupTemplateButtonTextLearnMore;
            }
        }

        private static List<ListItemTransactionDetail> Rows(params (string Label, object Value)[] rows)
        {
            var items = new List<ListItemTransactionDetail>();
            foreach (var (label, value) in rows)
            {
                var text = value is Money money ? CultureAwareFormatter.FormatCurrency(money) : value as string;
                if (!string.IsNullOrEmpty(text))
                {
                    items.Add(new ListItemTransactionDetailItem(label, text));
                }
            }
            return items;
        }
    }
}
