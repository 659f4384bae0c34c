/*
 * Wraps a three-step once-off transfer: Initialize sends OP0515, Validate OP0516 and Execute
 * OP0517, each with parameters built from its request DTO. Every step passes that dictionary to
 * GatewayClientInformation.IncludeInformation and then to RequestManager.SendRequest, with Key
 * encryption for request and response and the environment URL. The class holds no state, so the
 * calls share nothing beyond the collaborators given to the constructor.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class TransferOnceOff : ServiceBase, ITransferOnceOff
    {
        public TransferOnceOff(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Unlike the initialise steps of the two domestic transfer services, this one takes a
        /// request DTO, so its parameters start from the request rather than from an empty
        /// dictionary.
        /// </summary>
        public Task<GatewayClientResponse<TransferOnceOffInitializeResponse>> Initialize(TransferOnceOffInitializeRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferOnceOffInitializeResponse>("OP0515",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        public Task<GatewayClientResponse<TransferOnceOffValidateResponse>> Validate(TransferOnceOffValidateRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferOnceOffValidateResponse>("OP0516",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }


        /// <summary>
        /// Returns the SendRequest task without awaiting it, so the caller's await covers the full
        /// round trip to the gateway.
        /// </summary>
        public Task<GatewayClientResponse<TransferOnceOffExecuteResponse>> Execute(TransferOnceOffExecuteRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferOnceOffExecuteResponse>("OP0517",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }
    }
}
