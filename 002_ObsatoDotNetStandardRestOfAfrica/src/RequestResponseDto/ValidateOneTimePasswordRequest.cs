/*
 * Pairs Otp with TxnRefNo, both strings, unlike the Otp-only request.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ValidateOneTimePasswordRequest
    {
        public string Otp { get; set; }

        public string TxnRefNo { get; set; }
    }
}
