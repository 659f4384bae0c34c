/*
 * Carries one TxnRefNo string for the request.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class ConfirmRequest
    {
        public string TxnRefNo { get; set; }
    }
}
