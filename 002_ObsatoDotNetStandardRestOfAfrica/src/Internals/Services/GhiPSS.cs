/*
 * Groups three gateway calls (bank lookup, account verification and mobile network operator
 * update) behind IGhiPSS. Each one flattens its request object to a string dictionary, adds the
 * client information and sends the dictionary through RequestManager. The calls use their own
 * operation codes, the Key method in both key-method positions and Environment.Url. No state is
 * kept between calls, and each method returns the RequestManager task unawaited.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class GhiPSS : ServiceBase, IGhiPSS
    {
        /// <summary>
        /// Passes its three dependencies to ServiceBase without checking or storing them itself.
        /// </summary>
        public GhiPSS(RequestManager requestManager,
            GatewayClientInformation gatewayClientInformation, GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Service which gets list of Bank of Branches.
        /// </summary>
        public Task<GatewayClientResponse<BankBranchListResponse>> BankLookup(BankLookupRequest request)
        {
            // Flattening comes before IncludeInformation so that the lookup fields and the client
            // entries go out in one dictionary.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<BankBranchListResponse>("OP0669",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Service which gets list of SWIFT codes by using an account number.
        /// </summary>
        public Task<GatewayClientResponse<AccountVerificationResponse>> AccountVerification(
            AccountVerificationRequest request)
        {
            // Identical build steps to BankLookup; only the operation code and the
            // AccountVerificationResponse reply type differ.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<AccountVerificationResponse>("OP0670",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }

        /// <summary>
        /// Service to edit mobile phone number wallets.
        /// </summary>
        public Task<GatewayClientResponse<UpdateMobileNetworkOperatorResponse>> UpdateMobileNetworkOperator(
            UpdateMobileNetworkOperatorRequest request)
        {
            // The update request is sent the same way as the lookups. Its reply is read as
            // UpdateMobileNetworkOperatorResponse rather than a generic execute response.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<UpdateMobileNetworkOperatorResponse>("OP0850",
                requestData,
                RequestResponseCryptoKeyMethod.Key,
                RequestResponseCryptoKeyMethod.Key,
                Environment.Url);
        }
    }
}
