/*
 * Extends VerificationRequest's six strings with Curr, CardNo and CardNm, nine strings in all.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class CardPaymentOnceOffJalmelioCardValidateRequest : VerificationRequest
    {
        public string Curr { get; set; }
        public string CardNo { get; set; }
        public string CardNm { get; set; }
    }
}
