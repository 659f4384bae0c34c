/*
 * Carries a single UserNm string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class CheckUsernameRequest
    {
        public string UserNm { get; set; }
    }
}
