/*
 * Holds a single UserNm string, the same shape as CheckUsernameRequest.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class CheckUsernameResponse
    {
        public string UserNm { get; set; }
    }
}
