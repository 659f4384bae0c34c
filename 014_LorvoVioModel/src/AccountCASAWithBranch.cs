/*
 * Extends the account model with the branch code carried by CASA long-form responses.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;

namespace LorvoVio.Model
{
    public class AccountCASAWithBranch : Account
    {
        public string BranchCode { get; private set; }

        public override void PopulateFromResponse(AccountLongForm account)
        {
            // Any long form that is not the CASA subtype is ignored, leaving the branch code and
            // every base field unset.
            if (account is AccountLongFormCASA accountCasa)
            {
                this.BranchCode = accountCasa.BrnCde;

                base.PopulateFromResponse(accountCasa);
            }
        }
    }
}
