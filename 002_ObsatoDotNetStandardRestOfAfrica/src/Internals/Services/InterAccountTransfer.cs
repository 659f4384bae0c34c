using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    /// <summary>
    /// Own-account transfers are offered as three calls, Initialize, Validate and Execute, sent as
    /// operation codes OP0500, OP0501 and OP0502.
    /// </summary>
    internal class InterAccountTransfer : ServiceBase, IInterAccountTransfer
    {
        public InterAccountTransfer(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment) { }

        /// <summary>
        /// The inter account transfer initialize operation and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<InterAccountInitializeResponse>> Initialize()
        {
            // Initialize sends no request fields, only the client information.
            var requestData = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<InterAccountInitializeResponse>("OP0500", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The inter account transfer validate operation and is an asynchronous call.
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<InterAccountValidateResponse>> Validate(InterAccountValidateRequest request)
        {
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            return RequestManager.SendRequest<InterAccountValidateResponse>("OP0501", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }

        /// <summary>
        /// The inter account transfer execute operation and is an asynchronous call.
        /// PIN & OTP should be pin block and other PII & the sensitive data should be encrypted
        /// </summary>
        /// <returns>The Response</returns>
        public Task<GatewayClientResponse<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer.TransferObsatoExecuteResponse>> Execute(ExecuteRequest request)
        {
            // This method does not form the PIN block or encrypt any field itself. The caller must
            // put pin-block and encrypted values into the request before calling.
            var requestData = request.GetStringDictionary();
            GatewayClientInformation.IncludeInformation(requestData);
            // The reply is parsed as TransferObsatoExecuteResponse from the Transfer DTO
            // namespace, not as a type from the inter-account DTO namespace.
            return RequestManager.SendRequest<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer.TransferObsatoExecuteResponse>("OP0502", requestData, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url, null);
        }
    }
}
