/*
 * Models a term deposit account. The summary mapping takes only the principal, from the summarized
 * entry's current balance. GetDetail fetches the full deposit detail and, when that call succeeds,
 * maps it through a private overload that also fills the maturity amount, dates, rate, term text
 * and maturity instructions. TermStringBuilder turns the tenure's year, month and day strings into
 * readable text.
 */
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using System.Text;

namespace LorvoVio.Model
{
    public class AccountTermDeposit : AccountDetail
    {
        public Money PrincipalBalance { get; private set; }
        public Money MaturityBalance { get; private set; }
        public DateTime? DepositDate { get; private set; }
        public DateTime? MaturityDate { get; private set; }
        public string InterestRate { get; private set; }
        public string Term { get; private set; }
        public string MaturityInstructions { get; private set; }
        public string MaturityInstructionsInterest { get; private set; }

        public override void PopulateFromResponse(AccountLongForm account)
        {
            // The entry must be an AccountSummarizedTMD.
            var termDeposit = account as AccountSummarizedTMD;

            base.PopulateFromResponse(account);

            // Until GetDetail succeeds, PrincipalBalance holds the summary's current balance.
            PrincipalBalance = GatewayDataConversionsToModel.Money("custActs.curBal", termDeposit.CurBal);
        }
        
        public override async Task GetDetail()
        {
            var request = new AccountNumberRequest
            {
                ActNo = Number
            };

            var response = await StateGatewayClient.DependencyContainer
                .Resolve<IAccount>()
                .TermDepositDetail(request);

            // An unsuccessful answer leaves every field as it was.
            if (response.IsSuccessful)
            {
                // The argument's type is AccountLongFormTMD, so overload resolution picks the
                // private overload below, not the override.
                this.PopulateFromResponse(response.Content.TdDtls);
            }

        }

        private void PopulateFromResponse(AccountLongFormTMD accountLongFormTMD)
        {
            // The base call runs the shared mapping directly, not the override, so the principal
            // is set once below, from priAmt.
            base.PopulateFromResponse(accountLongFormTMD);

            PrincipalBalance = GatewayDataConversionsToModel.Money("tdDtls.priAmt", accountLongFormTMD.PriAmt);
            MaturityBalance = GatewayDataConversionsToModel.Money("tdDtls.matAmt", accountLongFormTMD.MatAmt);
            DepositDate = GatewayDataConversionsToModel.DateTime("DepDt", accountLongFormTMD.DepDt, null, "dd/MM/yyyy");
            MaturityDate = GatewayDataConversionsToModel.DateTime("MatDt", accountLongFormTMD.MatDt, null, "dd/MM/yyyy");
            InterestRate = accountLongFormTMD.IntRt;
            Term = TermStringBuilder(accountLongFormTMD.Tenure);
            // MatInstr must be present. Its principal and interest parts map to the two
            // instruction strings.
            MaturityInstructions = accountLongFormTMD.MatInstr.Pri;
            MaturityInstructionsInterest = accountLongFormTMD.MatInstr.Intrst;
        }

        /// <summary>
        /// The tenure must not be null.
        /// </summary>
        private string TermStringBuilder(Tenure tenure)
        {
            var tenureBuilder = new StringBuilder();
            
            var yearString = tenure.Year;

            // A part is written only when it parses as a positive integer. The original string is
            // echoed, not the parsed number, so "01" gives "01 Year". Values above 1 take the
            // plural word.
            if (!string.IsNullOrWhiteSpace(yearString) && int.TryParse(yearString, out int year) && year > 0)
            {
                if (year > 1)
                {
                    tenureBuilder.Append($"{yearString} Years ");
                }
                else
                {
                    tenureBuilder.Append($"{yearString} Year ");
                }
            }

            var monthString = tenure.Mnth;
            if (!string.IsNullOrWhiteSpace(monthString) && int.TryParse(monthString, out int month) && month > 0)
            {
                if (month > 1)
                {
                    tenureBuilder.Append($"{monthString} Months ");
                }
                else
                {
                    tenureBuilder.Append($"{monthString} Month ");
                }
            }

            var dayString = tenure.Days;
            if (!string.IsNullOrWhiteSpace(dayString) && int.TryParse(dayString, out int day) && day > 0)
            {
                if (day > 1)
                {
                    tenureBuilder.Append($"{dayString} Days ");
                }
                else
                {
                    tenureBuilder.Append($"{dayString} Day ");
                }
            }
            // An empty char array makes TrimEnd strip trailing white space, which removes the
            // space after the last part. For example, year "1", month "6" and days "0" give "1
            // Year 6 Months". A tenure with no positive part gives an empty string.
            return tenureBuilder.ToString().TrimEnd(new char[0]);
        }
    }
}
