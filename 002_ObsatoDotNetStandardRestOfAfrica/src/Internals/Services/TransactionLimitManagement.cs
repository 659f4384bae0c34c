/*
 * Drives a two-step transaction limit flow over the gateway. Initiate sends OP0480 carrying only
 * the client information, and Execute sends OP0481 with the parameters from its request DTO. Both
 * go through RequestManager.SendRequest with Key encryption each way and the environment URL. The
 * class keeps no state between the two calls.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionLimitManagement;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class TransactionLimitManagement : ServiceBase, ITransactionLimitManagement
    {
        public TransactionLimitManagement(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment)
            : base(requestManager, gatewayClientInformation, gatewayEnvironment)
        {
        }

        public Task<GatewayClientResponse<TransactionLimitInitialiseResponse>> Initiate()
        {
            // Initiate takes no request, so it starts from an empty dictionary and, after
            // IncludeInformation, holds only what that call adds.
            var @params = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransactionLimitInitialiseResponse>("OP0480",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        /// <summary>
        /// The reply is typed as the general ExecuteResponse rather than a limit-specific response
        /// type.
        /// </summary>
        public Task<GatewayClientResponse<ExecuteResponse>> Execute(TransactionLimitExecuteRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<ExecuteResponse>("OP0481",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }
    }
}
