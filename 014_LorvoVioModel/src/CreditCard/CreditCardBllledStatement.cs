/*
 * Extends statement population with billing dates, which are parsed from day/month/four-digit-year
 * strings when the response carries them.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using LorvoVio.Model.Internals;
using System;
using System.Collections.Generic;

namespace LorvoVio.Model.CreditCard
{
    public class CreditCardBllledStatement : CreditCardStatement
    {
        public List<DateTime> StatementDates { get; private set; }

        public override void PopulateFromResponse(CreditCardStatementsResponse creditCardDetails)
        {
            base.PopulateFromResponse(creditCardDetails);
            // The list is recreated after the base call on every population, so dates never carry
            // over. A response that is not a billed statement response, or that has no dates,
            // leaves it empty.
            StatementDates = new List<DateTime>();

            if (creditCardDetails is CreditCardBilledStatementsResponse creditCardBilledStatementsResponse && creditCardBilledStatementsResponse.BilDt != null)
            {
                foreach (var statementDate in creditCardBilledStatementsResponse.BilDt)
                {
                    StatementDates.Add(GatewayDataConversionsToModel.DateTime("item", statementDate, null, "dd/MM/yyyy").Value);
                }
            }
        }
    }
}
