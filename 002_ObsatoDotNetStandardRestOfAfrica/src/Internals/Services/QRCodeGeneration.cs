/*
 * Wraps two QR-code gateway operations: listing the accounts available for QR codes and generating
 * a code for a request. Both take the same path: a parameter dictionary is enriched by
 * GatewayClientInformation and sent through RequestManager with a fixed operation code and Key for
 * both crypto key method arguments.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.QRCodeGeneration;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class QRCodeGeneration : ServiceBase, IQRCodeGeneration
    {
        /// <summary>
        /// The parameter named environments is a single GatewayEnvironment, handed to ServiceBase
        /// where it is stored as EnvironmentBase.
        /// </summary>
        public QRCodeGeneration(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GatewayEnvironment environments) : base(requestManager, gatewayClientInformation, environments)
        {
        }

        public Task<GatewayClientResponse<QRAccountsListResponse>> GetQRAccountsList()
        {
            // The list call takes no input, so only the client information added on the next line
            // is sent.
            var parameters = new Dictionary<string, string>();
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<QRAccountsListResponse>("OP03000",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }

        public Task<GatewayClientResponse<QRCodeGenerateResponse>> GenerateQRCode(QRCodeGenerateRequest request)
        {
            var parameters = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(parameters);

            return RequestManager.SendRequest<QRCodeGenerateResponse>("OP03001",
                parameters,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key,
                Environment.Url, null);
        }
    }
}
