/*
 * One asynchronous call that turns a MenuRequest into a MenuResponse wrapped in
 * GatewayClientResponse.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu;
using System.Threading.Tasks;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services
{
    public interface IMenu
    {
        Task<GatewayClientResponse<MenuResponse>> GetMenu(MenuRequest request);
    }
}
