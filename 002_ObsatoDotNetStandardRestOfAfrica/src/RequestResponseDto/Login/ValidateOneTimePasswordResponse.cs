/*
 * Two strings, TxnRefNo and PrimaryRefNo; unlike several responses here, it does not inherit
 * OneTimePasswordResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class ValidateOneTimePasswordResponse
    {
        public string TxnRefNo { get; set; }
        public string PrimaryRefNo { get; set; }
    }
}
