/*
 * Holds the overall purpose-account summary for a customer. The constructor copies the headline
 * fields from an account-information record. GetDetail then fetches the full account list, which
 * refreshes the total and builds the portfolio. Portfolio stays null until GetDetail completes.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using LorvoVio.Model.Internals;
using static LorvoVio.Model.Internals.GatewayDataConversionsToModel;
using ExtensionHelpers = LorvoVio.Model.ExtensionHelpers;

namespace LorvoVio.Model.PurposeAccount
{
    public class PurposeAccountSummary
    {
        public string[] AccountNameList { get; private set; }
        public string TermsAndConditionsURL { get; private set; }
        public Money TotalSaved { get; private set; }
        public bool IsKycComplete { get; private set; }
        public PurposeAccountPortfolio Portfolio { get; private set; }

        public PurposeAccountSummary(PurposeAccountInformation account)
        {
            // A null record leaves every property at its default: null for the reference types and
            // false for IsKycComplete.
            if (account == null) { return; }
            AccountNameList = account.AcctNameList;
            TotalSaved = Money("purposeAcct.totalPurposeBalance", account.TotalPurposeBalance);
            IsKycComplete = account.IsKycComplete;
            TermsAndConditionsURL = account.PurTnC;
        }

        public async Task GetDetail()
        {
            GatewayClientResponse<PurposeAccountListResponse> response = await StateGatewayClient.DependencyContainer
                .Resolve<IPurposeAccount>().ListAll();

            // TotalSaved is overwritten with the list response's figure, replacing the value set
            // by the constructor.
            TotalSaved = Money("totalSaved", response.Content.TotalSaved);
            Portfolio = new PurposeAccountPortfolio(PurposeAccountPortfolio.ListFromResponse("accLst", response.Content.AccLst));
        }
    }
}
