/*
 * Declares no members and carries no data of its own.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu
{
    public class MenuRequest
    {
    }
}
