/*
 * Reads the calculation behind a loan top-up from the gateway: three numbers parsed from strings,
 * three strings copied as they are, and eight amounts converted to Money. A null detail leaves
 * every property unset. A numeric string that fails to parse keeps the value from any earlier
 * call.
 */
using System.Globalization;
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.Model.Loan
{
    public class LoanTopupViewDetail
    {
        public Money CurrentBalance { get; private set; }

        public Money NewLoanAmount { get; private set; }

        public Money NewLoanInstallmentAmount { get; private set; }

        public Money TotalInterest { get; private set; }

        public Money TotalCostOfCredit { get; private set; }

        public Money InsuranceFee { get; private set; }

        public Money MonthlyFee { get; private set; }

        public string ApplicationStatus { get; private set; }

        public Money ViewAmount { get; private set; }

        /// <summary>
        /// Numeric strings that fail to parse leave these at 0. They are parsed with the invariant
        /// culture, so "12.5" reads as twelve and a half whatever the device's culture.
        /// </summary>
        public double NumberOfPayments { get; private set; }

        /// <summary>
        /// Parsed the same way as NumberOfPayments, with no scaling, so "7.5" is stored as 7.5.
        /// </summary>
        public double InterestRate { get; private set; }

        public double AnnualPercentageRate { get; private set; }

        public string TermsAndConditionsPDFUrl { get; private set; }

        public string InterestRateHelpText { get; private set; }

        /// <summary>
        /// Unlike the parsed numbers, the strings and amounts below are assigned even when null, so
        /// a repeat call overwrites them.
        /// </summary>
        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account.LoanTopupCalculationDetail loanTopupCalculationDetail)
        {
            if (loanTopupCalculationDetail != null)
            {
                // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
                // spaces, but no group separators. So "1e2" reads as 100, while "1,000" fails and
                // leaves the value unchanged.
                if (double.TryParse(loanTopupCalculationDetail.NoOfPmts, NumberStyles.Float, CultureInfo.InvariantCulture, out var numberOfPayment))
                {
                    NumberOfPayments = numberOfPayment;
                }
                if (double.TryParse(loanTopupCalculationDetail.IntRate, NumberStyles.Float, CultureInfo.InvariantCulture, out var interestRate))
                {
                    InterestRate = interestRate;
                }
                if (double.TryParse(loanTopupCalculationDetail.Apr, NumberStyles.Float, CultureInfo.InvariantCulture, out var annualPercentageRate))
                {
                    AnnualPercentageRate = annualPercentageRate;
                }

                ApplicationStatus = loanTopupCalculationDetail.ApplnStatus;
                TermsAndConditionsPDFUrl = loanTopupCalculationDetail.LnTnC;
                InterestRateHelpText = loanTopupCalculationDetail.IntRtHlpTxt;
                CurrentBalance = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.CurrBal);
                NewLoanAmount = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.NewLnAmt);
                NewLoanInstallmentAmount = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.NewLnInstAmt);
                TotalInterest = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.TtlInt);
                TotalCostOfCredit = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.TtlCostOfCre);
                InsuranceFee = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.InsuranceFee);
                // MonthlyFee is read from the gateway's NegotiationFee field, not from a field of
                // its own name.
                MonthlyFee = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.NegotiationFee);
                // ViewAmount comes from the detail's plain Amt field.
                ViewAmount = GatewayDataConversionsToModel.Money("Amt", loanTopupCalculationDetail.Amt);
            }
        }
    }
}
