/*
 * Carries one PayId string, the same shape as PaymentDetailsRequest.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class CardPaymentExistingJalmelioDetailsRequest
    {
        public string PayId { get; set; }
    }
}
