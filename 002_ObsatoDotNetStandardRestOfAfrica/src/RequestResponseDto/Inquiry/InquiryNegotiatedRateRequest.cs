/*
 * Holds SrcCurr, DesCurr and actNo as strings; only actNo starts lowercase, and case-sensitive
 * name mapping sees it exactly as written.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryNegotiatedRateRequest
    {
        public string SrcCurr { get; set; }
        public string DesCurr { get; set; }
        public string actNo { get; set; }
    }
}
