/*
 * Shares its name with the RequestResponseDto base class, but holds only the ValidOtp bool.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class OneTimePasswordResponse
    {
        public bool ValidOtp { get; set; }
    }
}
