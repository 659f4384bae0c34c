/*
 * Exposes five purpose-account gateway operations through IPurposeAccount, each a thin call that
 * builds a string dictionary, lets GatewayClientInformation add to it, and sends it under a fixed
 * operation code with Key for both crypto key method arguments. Request objects are flattened by
 * RequestHelper.GetStringDictionary, while ListAll has no input and starts from an empty
 * dictionary. Nothing is cached between the methods beyond the three ServiceBase properties, so
 * each call stands alone and the order of calls is left to the caller and the gateway.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PurposeAccount;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class PurposeAccount : ServiceBase, IPurposeAccount
    {
        public PurposeAccount(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment) : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Close and Open send different codes, OP0810 and OP0806; the generic argument to
        /// SendRequest sets the response type wrapped in GatewayClientResponse.
        /// </summary>
        public Task<GatewayClientResponse<ClosePurposeAccountResponse>> Close(ClosePurposeAccountRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<ClosePurposeAccountResponse>("OP0810",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<CreatePurposeAccountResponse>> Open(CreatePurposeAccountRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<CreatePurposeAccountResponse>("OP0806",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<PurposeAccountListResponse>> ListAll()
        {
            // An empty dictionary rather than null is passed, so IncludeInformation has a
            // collection to add to even when the caller supplies nothing.
            var parameters = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<PurposeAccountListResponse>("OP0808",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<PurposeAccountDetailResponse>> GetDetailsAndTransactions(PurposeAccountDetailRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<PurposeAccountDetailResponse>("OP0809",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        /// <summary>
        /// Takes an InterAccountValidateRequest from the InterAccountTransfer namespace, which is
        /// why that namespace is imported; only the code OP0807 and the TopupResponse type tie this
        /// call to purpose accounts.
        /// </summary>
        public Task<GatewayClientResponse<TopupResponse>> Topup(InterAccountValidateRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<TopupResponse>("OP0807",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }
}
