/*
 * One asynchronous call that retrieves points of interest for a PointOfInterestRequest, returning
 * a PointOfInterestResponse wrapped in GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.PointOfInterest;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IPointsOfInterest
    {
        Task<GatewayClientResponse<PointOfInterestResponse>> RetrievePointsOfInterest(PointOfInterestRequest request);
    }
}
