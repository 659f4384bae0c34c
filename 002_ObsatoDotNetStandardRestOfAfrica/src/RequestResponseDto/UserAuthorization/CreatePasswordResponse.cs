/*
 * Holds a single TxnMsg string, the same shape as ResetPasswordResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class CreatePasswordResponse
    {
        public string TxnMsg { get; set; }
    }
}
