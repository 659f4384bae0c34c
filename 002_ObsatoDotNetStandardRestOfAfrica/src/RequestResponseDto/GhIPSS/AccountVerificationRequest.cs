/*
 * Six settable strings sent together; the flag values are strings rather than bools, so no boolean
 * or format check applies here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.GhIPSS
{
    public class AccountVerificationRequest 
    {
        public string BillerId { get; set; }
        public string BnkCde { get; set; }
        public string ActNo { get; set; }
        public string Ghipps2Flag { get; set; }
        public string WltValFlg { get; set; }
        public string Cnt { get; set; }
    }
}
