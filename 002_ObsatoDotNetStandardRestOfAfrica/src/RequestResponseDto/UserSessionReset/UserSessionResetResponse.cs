/*
 * Declares no members, so an instance carries no data to fill.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserSessionReset
{
    public class UserSessionResetResponse
    {
    }
}
