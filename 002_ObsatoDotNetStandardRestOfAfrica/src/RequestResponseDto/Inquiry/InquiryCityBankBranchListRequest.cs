/*
 * Pairs a City string with a BkNm string; neither is checked here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Inquiry
{
    public class InquiryCityBankBranchListRequest
    {
        public string City { get; set; }
        public string BkNm { get; set; }
       
    }
}
