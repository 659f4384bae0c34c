/*
 * Its Pay, typed PaymentDetails, hides the base PayDetails Pay as a separate property, so code
 * holding the base type reads the base one.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class OwnCardPaymentDetailsResponse : PaymentDetailsResponse
    {
       public PaymentDetails Pay { get; set; }
    }
}
