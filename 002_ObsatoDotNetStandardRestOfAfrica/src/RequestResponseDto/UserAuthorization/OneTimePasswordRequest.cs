/*
 * Holds only Otp; unlike ValidateOneTimePasswordRequest, it carries no TxnRefNo.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.UserAuthorization
{
    public class OneTimePasswordRequest
    {
        public string Otp { get; set; }
    }
}
