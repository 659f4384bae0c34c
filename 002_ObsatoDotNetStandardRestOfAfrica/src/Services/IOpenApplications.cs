/*
 * A single parameterless asynchronous call listing open applications as an
 * OpenApplicationsResponse inside a GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IOpenApplications
    {
        Task<GatewayClientResponse<OpenApplicationsResponse>> ListOpenApplications();
    }
}
