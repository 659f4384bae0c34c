/*
 * Adds the rows of a loan top-up offer to a list the caller supplies and returns that same list,
 * so the caller's list is changed in place. The interest rate and annual percentage rate rows are
 * always added. Each money row is added only when its value is present, and a separator always
 * sits before the total cost of credit row.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Model.Loan;
using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary
{  
    public static class GenerateListItemTransactionDetail
    {
        public static List<ListItemTransactionDetail> Generate(LoanTopupViewDetail loanTopupViewDetail, List<ListItemTransactionDetail> loanTopupOfferDetails)
        {
            // The rate is shown with its help text in brackets and no space: a rate of 5.5 with
            // help text "fixed" becomes "5.5%(fixed)".
            loanTopupOfferDetails.Add(new ListItemTransactionDetailItem(Resources.LoanSummaryInterestRateLabel,
                $"{loanTopupViewDetail.InterestRate}%({loanTopupViewDetail.InterestRateHelpText})"));
            loanTopupOfferDetails.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailAnnualPercentageRateLabel,
                $"{loanTopupViewDetail.AnnualPercentageRate}%"));
            // Each money row is formatted with its own value's currency code. The null checks let
            // a missing fee, interest or cost skip its row without reading Code or Amount.
            if (loanTopupViewDetail.InsuranceFee != null)
            {
                loanTopupOfferDetails.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailCreditLifeInsurancePremiumLabel,
                    CultureAwareFormatter.FormatCurrency(loanTopupViewDetail.InsuranceFee.Code, loanTopupViewDetail.InsuranceFee.Amount)));
            }
            if (loanTopupViewDetail.MonthlyFee != null)
            {
                loanTopupOfferDetails.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailNegotiationFeesLabel,
                    CultureAwareFormatter.FormatCurrency(loanTopupViewDetail.MonthlyFee.Code, loanTopupViewDetail.MonthlyFee.Amount)));
            }
            if (loanTopupViewDetail.TotalInterest != null)
            {
                loanTopupOfferDetails.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailTotalInterestLabel,
                    CultureAwareFormatter.FormatCurrency(loanTopupViewDetail.TotalInterest.Code, loanTopupViewDetail.TotalInterest.Amount)));
            }
            // The separator is added even when TotalCostOfCredit is null, so in that case the
            // returned list ends with a separator.
            loanTopupOfferDetails.Add(new ListItemTransactionDetailSeparator());
            if (loanTopupViewDetail.TotalCostOfCredit != null)
            {
                loanTopupOfferDetails.Add(new ListItemTransactionDetailItem(Resources.LoanTopupDetailTotalCostOfCreditLabel,
                    CultureAwareFormatter.FormatCurrency(loanTopupViewDetail.TotalCostOfCredit.Code, loanTopupViewDetail.TotalCostOfCredit.Amount)));
            }
            return loanTopupOfferDetails;
        }
    }
}
