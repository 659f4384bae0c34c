/*
 * Beneficiary bank lookups go to the gateway as operation OP0665. The request is flattened into a
 * string dictionary, and GatewayClientInformation adds its fields. RequestManager then sends it
 * with the Key method both ways and returns a BankBranchListResponse task.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InternationalTransfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class Bank : ServiceBase, IBank
    {
        public Bank(Internals.Gateway.RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment)
        {
        }
        public Task<GatewayClientResponse<BankBranchListResponse>> BeneficiaryBank(BeneficiaryBankRequest request)
        {
            var requestBody = RequestHelper.GetStringDictionary(request);

            GatewayClientInformation.IncludeInformation(requestBody);

            // RequestResponseCryptoKeyMethod carries the Gateway prefix because this file has no
            // using directive for the Internals.Gateway namespace.
            return RequestManager.SendRequest<BankBranchListResponse>("OP0665", requestBody, Gateway.RequestResponseCryptoKeyMethod.Key, Gateway.RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
    }
}
