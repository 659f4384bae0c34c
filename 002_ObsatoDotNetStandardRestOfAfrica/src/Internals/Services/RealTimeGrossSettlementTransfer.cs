/*
 * Wraps four gateway operations for real-time gross settlement transfers, sent under consecutive
 * codes OP0560 to OP0563. Each method builds a parameter dictionary, empty for Initialize and
 * flattened from the request otherwise, then lets GatewayClientInformation add to it and returns
 * the task from RequestManager.SendRequest. The class holds no fields of its own, so any sequence
 * across Initialize, SelectRecipientAndFromAccount, Validate and Execute is carried by the
 * caller's request objects and the gateway, not by this object.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class RealTimeGrossSettlementTransfer : ServiceBase, IRealTimeGrossSettlementTransfer
    {
        /// <summary>
        /// ServiceBase stores gatewayEnvironment, and each method reads its Url at call time, so it
        /// must not be null by the time a method runs.
        /// </summary>
        public RealTimeGrossSettlementTransfer(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment) : base(requestManager, gatewayClientInformation, gatewayEnvironment)
        {
        }

        public Task<GatewayClientResponse<InitializeResponse>> Initialize()
        {
            var parameters = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<InitializeResponse>("OP0560",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<SelectRecipientAndFromAccountResponse>> SelectRecipientAndFromAccount(SelectRecipientAndFromAccountRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<SelectRecipientAndFromAccountResponse>("OP0561",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <summary>
        /// ValidateRequest, ValidateResponse, ExecuteRequest and ExecuteResponse are not aliased
        /// here, unlike in ProxyPay and QRCodePayment, so they resolve through ordinary lookup
        /// against this file's namespace and usings.
        /// </summary>
        public Task<GatewayClientResponse<ValidateResponse>> Validate(ValidateRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<ValidateResponse>("OP0562",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<ExecuteResponse>> Execute(ExecuteRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<ExecuteResponse>("OP0563",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }

}
