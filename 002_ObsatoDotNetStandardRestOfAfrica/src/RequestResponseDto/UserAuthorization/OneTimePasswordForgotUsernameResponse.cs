/*
 * Holds a single LoginName string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class OneTimePasswordForgotUsernameResponse
    {
        public string LoginName { get; set; }
    }
}
