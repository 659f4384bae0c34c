/*
 * Loads the list of e-statements for an account type, and optionally for one account number, from
 * the gateway into Documents.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Estatements
{
    public class Estatements
    {
        public List<Estatement> Documents { get; private set; }

        public async Task GetEstatementsList(AccountType accountType, string accountNumber = null)
        {
            // The static call is needed so that the gateway code, not the enum member name, is
            // sent.
            var type = AccountTypeExtensions.ToString(accountType);

            var estatementListRequest = new EstatementListRequest(accountNumber, type);
            var estatementServiceGateway = StateGatewayClient.DependencyContainer.Resolve<IEstatementService>();
            var response = await estatementServiceGateway.GetEstatementList(estatementListRequest);

            // Documents is replaced only when documents come back; otherwise it keeps its earlier
            // value, which is null before any successful call.
            if (!response.Content.DocumentInfoList.IsNullOrEmpty())
            {
                this.Documents = Estatement.FromResponse(response.Content.DocumentInfoList);
            }
        }
    }
}
