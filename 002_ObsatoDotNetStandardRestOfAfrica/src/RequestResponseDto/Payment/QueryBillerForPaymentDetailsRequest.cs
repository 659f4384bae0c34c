/*
 * BilId sits beside RefNos held as one string; nothing here splits RefNos.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class QueryBillerForPaymentDetailsRequest
    {
        public string BilId { get; set; }
        public string RefNos { get; set; }
    }
}
