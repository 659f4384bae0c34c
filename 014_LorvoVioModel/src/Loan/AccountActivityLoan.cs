/*
 * Extends an account with loan fields read from the gateway's long-form loan account. A null
 * account leaves every field unset. Any other non-loan type becomes null through the as cast, and
 * reading MatDt then throws NullReferenceException.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model.Loan
{
    public class AccountActivityLoan : Account
    {
        public string MaturityDate { get; private set; }

        public string Nickname { get; private set; }

        public bool IsLoanTopUp { get; private set; }

        public override void PopulateFromResponse(AccountLongForm account)
        {
            if (account != null)
            {
                var accountLongFormLoan = account as AccountLongFormLoan;
                base.PopulateFromResponse(accountLongFormLoan);
                MaturityDate = accountLongFormLoan.MatDt;
                Nickname = accountLongFormLoan.NickName;
                IsLoanTopUp = accountLongFormLoan.LoanTopup;
            }
        }
    }
}
