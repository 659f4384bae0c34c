/*
 * Msg and BenNickName strings, the same shape as UpdateMobileNetworkOperatorResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class CardPaymentOnceOffJalmelioCardSaveResponse
    {
        public string Msg { get; set; }
        public string BenNickName { get; set; }
    }
}
