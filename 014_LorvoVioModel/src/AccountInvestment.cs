/*
 * Turns a summarized gateway account into an investment account by running the base Account
 * mapping and then reading the current balance as Money. The account passed in must be an
 * AccountSummarizedTMD.
 */
using LorvoVio.Model.Internals;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;

namespace LorvoVio.Model
{
    public class AccountInvestment : Account
    {
        public Money CurrentBalance { get; private set; }

        public override void PopulateFromResponse(AccountLongForm account)
        {
            var summarizedAccountInvestment = account as AccountSummarizedTMD;

            base.PopulateFromResponse(account);

            CurrentBalance          = GatewayDataConversionsToModel.Money     ("custActs.curBal", summarizedAccountInvestment.CurBal);
        }
    }
}
