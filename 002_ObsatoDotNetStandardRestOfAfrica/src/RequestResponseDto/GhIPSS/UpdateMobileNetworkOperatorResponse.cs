/*
 * Msg and BenNickName strings, both null until set, in the same shape as
 * CardPaymentOnceOffJalmelioCardSaveResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS
{
    public class UpdateMobileNetworkOperatorResponse
    {
        public string Msg { get; set; }
        public string BenNickName { get; set; }
    }
}
