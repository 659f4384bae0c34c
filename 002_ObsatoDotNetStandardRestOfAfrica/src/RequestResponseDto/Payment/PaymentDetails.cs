/*
 * Extends PayDetails with one CardPaymentExistingOwnDetails value.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class PaymentDetails : PayDetails
    {
        public CardPaymentExistingOwnDetails CreditCardAccountJSONBean { get; set; }
    }
}
