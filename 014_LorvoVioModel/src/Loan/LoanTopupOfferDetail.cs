/*
 * Reads a loan top-up offer from the gateway: the destination accounts, the message, the term
 * limits, the default number of payments and the pre-qualified amount.
 */
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.DataTypes;
using System.Collections.Generic;

namespace LorvoVio.Model.Loan
{
    public class LoanTopupOfferDetail
    {
        public Money PreQualifiedAmount { get; private set; }

        public string DisplayMessage { get; private set; }

        public int MinimumLoanTerm { get; private set; }

        public int MaximumLoanTerm { get; private set; }

        public int DefaultNumberOfPayments { get; private set; }

        public IReadOnlyList<Account> DestinationAccounts { get; private set; }

        public void PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account.LoanTopupOfferDetail loanTopupOfferDetail)
        {
            // A null offer leaves every property unset.
            if (loanTopupOfferDetail != null)
            {
                DestinationAccounts = AccountPortolio.ListFromResponse("AcctList", loanTopupOfferDetail.AcctList);
                DisplayMessage = loanTopupOfferDetail.DisplayMessage;

                // int.TryParse here uses the current culture and accepts whole numbers only. So
                // "12" gives 12, while "12.5", an empty string or null leaves the term at 0 on a
                // new object, or at its earlier value.
                if (int.TryParse(loanTopupOfferDetail.MinTerm, out var minTerm))
                {
                    MinimumLoanTerm = minTerm;
                }

                if (int.TryParse(loanTopupOfferDetail.MaxTerm, out var maxTerm))
                {
                    MaximumLoanTerm = maxTerm;
                }

                if (int.TryParse(loanTopupOfferDetail.NoOfPmts, out var noOfPayment))
                {
                    DefaultNumberOfPayments = noOfPayment;
                }

                PreQualifiedAmount = GatewayDataConversionsToModel.Money("Amt", loanTopupOfferDetail.PreQualifiedAmt);
            }
        }
    }
}
