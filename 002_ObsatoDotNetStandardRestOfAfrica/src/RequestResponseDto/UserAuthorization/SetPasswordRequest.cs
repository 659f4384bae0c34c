/*
 * Pairs UserNm with Pwd, both plain strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class SetPasswordRequest
    {
        public string UserNm { get; set; }

        public string Pwd { get; set; }
    }
}
