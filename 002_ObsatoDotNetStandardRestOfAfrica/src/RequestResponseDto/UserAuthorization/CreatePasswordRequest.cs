/*
 * Holds a single Password string with no length or policy check.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class CreatePasswordRequest
    {
        public string Password { get; set; }
    }
}
