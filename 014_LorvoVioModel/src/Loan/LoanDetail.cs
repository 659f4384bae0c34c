/*
 * Builds the model of one loan from the gateway's loan detail response and carries the user's
 * top-up choices. PopulateFromResponse copies dates, rates and frequencies as strings and builds
 * AccountDetail from the nested account. It turns each amount field into Money through the same
 * conversion, and it creates the top-up offer and view objects only when the response includes
 * them. The top-up amount, number of payments and destination account are never read from the
 * response; callers set them.
 */
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;

namespace LorvoVio.Model.Loan
{
    public class LoanDetail
    {
        public AccountActivityLoan AccountDetail { get; private set; }

        public Money SanctionedLoanAmount { get; private set; }

        public Money DisbursedLoanAmount { get; private set; }

        public Money PrincipalBalance { get; private set; }

        public Money OutstandingLoanAmount { get; private set; }

        public Money PenaltyAmount { get; private set; }

        public Money AdvanceAmount { get; private set; }

        public Money SurplusChargeFee { get; private set; }

        public Money InstallmentArrears { get; private set; }

        public Money NextInstallmentDueAmount { get; private set; }

        public string StartDate { get; private set; }

        public string EndDate { get; private set; }

        public string InterestRates { get; private set; }

        public string PenaltyInterestRates { get; private set; }

        public string PrincipalPaymentFrequency { get; private set; }

        public string InterestPaymentFrequency { get; private set; }

        public string LastDisbursmentDate { get; private set; }

        public string NextInstallmentDueDate { get; private set; }

        public string FirstInstallmentDate { get; private set; }

        public LoanTopupOfferDetail LoanTopupOfferDetail { get; set; }

        public LoanTopupViewDetail LoanTopupViewDetail { get; set; }

        public bool IsAlreadySubmittedApplicationDetail { get; set; }

        public Money LoanTopupAmount { get; set; }

        public string NumberOfPayments { get; set; }

        public Account DestinationAccount { get; set; }

        /// <summary>
        /// Does the same as assigning DestinationAccount directly.
        /// </summary>
        public void DestinationAccountSelected(Account destinationAccount)
        {
            DestinationAccount = destinationAccount;
        }

        public void PopulateFromResponse(LoanDetailResponse loanDetailResponse)
        {
            // A null response leaves every property as it was.
            if (loanDetailResponse != null)
            {
                StartDate = loanDetailResponse.StartDt;
                EndDate = loanDetailResponse.EndDt;
                InterestRates = loanDetailResponse.IntRates;
                PenaltyInterestRates = loanDetailResponse.PenIntRates;
                PrincipalPaymentFrequency = loanDetailResponse.PriPayFreq;
                InterestPaymentFrequency = loanDetailResponse.IntPayFreq;
                LastDisbursmentDate = loanDetailResponse.LastDisDt;
                NextInstallmentDueDate = loanDetailResponse.NxtInstDueDt;
                FirstInstallmentDate = loanDetailResponse.FirstInstDt;

                // A new AccountActivityLoan is made on every call, so no loan fields from an
                // earlier response survive. The nested account must be a loan account, because
                // AccountActivityLoan.PopulateFromResponse casts it.
                AccountDetail = new AccountActivityLoan();
                AccountDetail.PopulateFromResponse(loanDetailResponse.ActDetls);

                // All nine amounts pass the same "Amt" argument to the converter, as
                // LoanTopupOfferDetail and LoanTopupViewDetail also do.
                SanctionedLoanAmount = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.SanLnAmt);
                DisbursedLoanAmount = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.DisLnAmt);
                PrincipalBalance = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.PriBal);
                OutstandingLoanAmount = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.OutStLnAmt);
                PenaltyAmount = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.PenltyAmt);
                AdvanceAmount = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.AdvAmt);
                SurplusChargeFee = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.SerChrFee);
                InstallmentArrears = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.InstArrs);
                NextInstallmentDueAmount = GatewayDataConversionsToModel.Money("Amt", loanDetailResponse.NextInstDueAmt);

                // The offer object is replaced only when the response has offer details; otherwise
                // an offer from an earlier populate stays in place.
                if (loanDetailResponse.OfferDtls != null)
                {
                    LoanTopupOfferDetail = new LoanTopupOfferDetail();
                    LoanTopupOfferDetail.PopulateFromResponse(loanDetailResponse.OfferDtls);
                }

                if (loanDetailResponse.ViewLoanDtls != null)
                {
                    LoanTopupViewDetail = new LoanTopupViewDetail();
                    // The flag is set before the view details are read and is never set back to
                    // false here. Once a response with view details arrives, it stays true on this
                    // object.
                    IsAlreadySubmittedApplicationDetail = true;
                    LoanTopupViewDetail.PopulateFromResponse(loanDetailResponse.ViewLoanDtls);
                }
            }
        }
    }
}
