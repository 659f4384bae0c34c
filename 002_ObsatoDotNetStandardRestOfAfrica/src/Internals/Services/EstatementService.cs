/*
 * Fetches e-statement data from the gateway in two calls, one returning the statement list and one
 * returning PDF data for a requested statement. Both flatten their request to a string dictionary,
 * add the client information and send it through RequestManager with the Key method twice and
 * Environment.Url. The returned task is passed back without being awaited.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Estatements;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using RequestResponseCryptoKeyMethod = Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway.RequestResponseCryptoKeyMethod;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class EstatementService : ServiceBase, IEstatementService
    {
        public EstatementService(RequestManager requestManager, GatewayClientInformation gatewayClientInformation,
            GatewayEnvironment environment)
            : base(requestManager, gatewayClientInformation, environment)
        {
        }

        /// <summary>
        /// Get Estatement Ghana List
        /// </summary>
        public Task<GatewayClientResponse<EstatementListResponse>> GetEstatementList(
            EstatementListRequest request)
        {

            // The client entries are added after flattening so they share the dictionary with the
            // list request's own fields.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<EstatementListResponse>("OP0311", requestData,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

        /// <summary>
        /// Get Estatement pdf data.
        /// </summary>
        public Task<GatewayClientResponse<PdfDataResponse>> GetEstatementPdfData(
            EstatementPdfDataRequest request)
        {
            // Same flatten, include and send sequence as the list call. The reply is read as
            // PdfDataResponse, and this class does not process the PDF content further.
            var requestData = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestData);

            return RequestManager.SendRequest<PdfDataResponse>("OP0312", requestData,
                RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }
    }
}
