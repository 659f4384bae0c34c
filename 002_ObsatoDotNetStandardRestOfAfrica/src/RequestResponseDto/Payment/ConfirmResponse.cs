/*
 * Extends OneTimePasswordResponse with one TxnMsg string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ConfirmResponse : OneTimePasswordResponse
    {
        public string TxnMsg { get; set; }
    }
}
