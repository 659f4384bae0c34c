/*
 * Pairs CardNo and CardNm strings, unchecked here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class CardPaymentOnceOffJalmelioCardSaveRequest
    {
        public string CardNo { get; set; }
        public string CardNm { get; set; }
    }
}
