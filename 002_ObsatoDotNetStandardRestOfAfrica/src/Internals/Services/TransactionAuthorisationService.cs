/*
 * Wraps three gateway operations for transaction authorisations: listing them (OP0700), reading
 * one in detail (OP0702) and acting on one (OP0703). Each method builds a string parameter
 * dictionary from its request DTO and passes that same dictionary to
 * GatewayClientInformation.IncludeInformation. It then hands the dictionary to
 * RequestManager.SendRequest with the operation code, Key encryption for both request and
 * response, and the environment URL. The class keeps no state of its own, so the three calls may
 * be made in any order.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionAuthorisation;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class TransactionAuthorisationService : ServiceBase, ITransactionAuthorisationService
    {
        public TransactionAuthorisationService(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Returns the RequestManager task without awaiting it, so the caller's await covers the
        /// whole round trip to the gateway.
        /// </summary>
        public Task<GatewayClientResponse<TransactionAuthorisationListResponse>> GetTransactionAuthorisationList(TransactionAuthorisationListRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            // This changes @params in place. It has to run after the dictionary is built and
            // before sending, or whatever it adds would be missing from the request.
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransactionAuthorisationListResponse>("OP0700",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        /// <summary>
        /// Follows the same steps as the list call and differs only in operation code, request type
        /// and response type.
        /// </summary>
        public Task<GatewayClientResponse<TransactionAuthorisationDetailResponse>> GetTransactionAuthorisationDetail(TransactionAuthorisationDetailRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransactionAuthorisationDetailResponse>("OP0702",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }

        public Task<GatewayClientResponse<TransactionAuthorisationActionResponse>> TransactionAuthorisationAction(TransactionAuthorisationActionRequest request)
        {
            var @params = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(@params);
            return RequestManager.SendRequest<TransactionAuthorisationActionResponse>("OP0703",
                @params,
                requestEncryption: RequestResponseCryptoKeyMethod.Key,
                responseEncryption: RequestResponseCryptoKeyMethod.Key,
                endPoint: this.Environment.Url);
        }
    }
}
