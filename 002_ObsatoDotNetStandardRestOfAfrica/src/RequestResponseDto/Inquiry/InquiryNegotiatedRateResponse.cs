/*
 * CurrentFXRate stays a string, while NegoRateEditable is a plain bool that reads as false when
 * unset.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryNegotiatedRateResponse
    {
        public string CurrentFXRate { get; set; }
        public bool NegoRateEditable { get; set; }
    }
}
