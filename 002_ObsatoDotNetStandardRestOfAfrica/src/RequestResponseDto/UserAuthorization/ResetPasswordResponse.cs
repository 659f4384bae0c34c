/*
 * Holds a single TxnMsg string, like CreatePasswordResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class ResetPasswordResponse
    {
        public string TxnMsg { get; set; }
    }
}
