/*
 * Carries one ToActNo string, null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class CardPaymentExistingOwnDetailsRequest
    {
        public string ToActNo { get; set; }
    }
}
