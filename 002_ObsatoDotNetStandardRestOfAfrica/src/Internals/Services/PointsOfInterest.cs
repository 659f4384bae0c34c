/*
 * Sends one request for points of interest to the gateway. It builds a string dictionary from the
 * request, lets GatewayClientInformation add to it, and returns the Task from
 * RequestManager.SendRequest with operation OP0800 and Key for both crypto-key arguments.
 */
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Environment;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Gateway;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Utilities;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Services
{
    internal class PointsOfInterest : ServiceBase, IPointsOfInterest
    {
        /// <summary>
        /// The constructor hands ServiceBase a GeoLocationEnvironment rather than a
        /// GatewayEnvironment, so Environment.Url in this class is read from that geo-location
        /// environment.
        /// </summary>
        public PointsOfInterest(RequestManager requestManager, GatewayClientInformation gatewayClientInformation, GeoLocationEnvironment geoLocationEnvironment) : base(requestManager, gatewayClientInformation, geoLocationEnvironment)
        {

        }

        /// <summary>
        /// Requests points of interest based on customer's position - longitude and latitude
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<GatewayClientResponse<PointOfInterestResponse>> RetrievePointsOfInterest(PointOfInterestRequest request)
        {
            var requestDictionary = RequestHelper.GetStringDictionary(request);
            GatewayClientInformation.IncludeInformation(requestDictionary);
            // The method is not async, so a failure while building the dictionary is raised at the
            // call, not through the returned task.
            return RequestManager.SendRequest<PointOfInterestResponse>(RequestOperationUrl.OP0800_PointOfInterest, requestDictionary, RequestResponseCryptoKeyMethod.Key, RequestResponseCryptoKeyMethod.Key, Environment.Url);
        }

    }
}
