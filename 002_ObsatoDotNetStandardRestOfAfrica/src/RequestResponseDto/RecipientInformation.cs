/*
 * Adds BranchCode, ActNo, PayCat, PayStat and BilNm to RecipientBase; FundTransfer.BenInfo holds
 * one instance.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class RecipientInformation : RecipientBase
    {
        public string BranchCode { get; set; }

        public string ActNo { get; set; }

        public string PayCat { get; set; }

        public string PayStat { get; set; }

        public string BilNm { get; set; }
    }
}
