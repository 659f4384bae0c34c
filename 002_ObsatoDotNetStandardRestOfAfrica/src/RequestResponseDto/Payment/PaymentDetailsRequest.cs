/*
 * Carries one PayId string, null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class PaymentDetailsRequest
    {
        public string PayId { get; set; }
    }
}
