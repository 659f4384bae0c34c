/*
 * Carries only IsRvmp as a string, like ResendOneTimePasswordRequest.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class VerifyOneTimePasswordRequest
    {
        public string IsRvmp { get; set; }
    }
}
