/*
 * Carries one TxnRef string, named differently from the TxnRefNo used in sibling requests.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class NoticeOfPaymentRequest
    {
        public string TxnRef { get; set; }
    }
}
