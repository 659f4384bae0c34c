/*
 * Performs a four-step transfer over the gateway with fixed operation codes: Initialize sends
 * OP0510, SelectBeneficiary OP0513, Validate OP0511 and Execute OP0502. Initialize sends only the
 * client information, while the other steps build their parameters from a request DTO. In every
 * step the dictionary goes through GatewayClientInformation.IncludeInformation before
 * RequestManager.SendRequest, with Key encryption each way and the environment URL. The class
 * keeps no state between the steps, so any ordering between them is left to the caller and the
 * gateway.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class TransferDomesticOnObsato : ServiceBase, ITransferDomesticOnObsato
    {
        public TransferDomesticOnObsato(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment gatewayEnvironment)
            : base(requestManager, gatewayClientInformation, gatewayEnvironment)
        {
        }

        public Task<GatewayClientResponse<TransferDomesticOnObsatoInitialiseResponse>> Initialize()
        {
            // With no request DTO, the dictionary starts empty and carries only what
            // IncludeInformation adds.
            var @params = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferDomesticOnObsatoInitialiseResponse>("OP0510",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        /// <summary>
        /// The operation codes do not rise with the step order: selecting a beneficiary uses OP0513
        /// while validating uses OP0511. Changing one step's code therefore means checking it
        /// against this mapping, not against its neighbours.
        /// </summary>
        public Task<GatewayClientResponse<TransferDomesticOnObsatoSelectBeneficiaryResponse>> SelectBeneficiary(TransferDomesticOnObsatoSelectBeneficiaryRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferDomesticOnObsatoSelectBeneficiaryResponse>("OP0513",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        public Task<GatewayClientResponse<TransferDomesticOnObsatoValidateResponse>> Validate(TransferDomesticOnObsatoValidateRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferDomesticOnObsatoValidateResponse>("OP0511",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        /// <summary>
        /// Execute answers with TransferObsatoExecuteResponse. Its type name does not follow the
        /// TransferDomesticOnObsato naming of the other steps.
        /// </summary>
        public Task<GatewayClientResponse<TransferObsatoExecuteResponse>> Execute(TransferDomesticOnObsatoExecuteRequest request)
        {
            // Sent with OP0502, which lies outside the 051x range used by the earlier steps of
            // this flow.
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransferObsatoExecuteResponse>("OP0502",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }
    }
}
