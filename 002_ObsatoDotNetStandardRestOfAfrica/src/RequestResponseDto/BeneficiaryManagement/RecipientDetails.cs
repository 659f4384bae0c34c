/*
 * One listed beneficiary. It extends RecipientBase with branch code, account number, category,
 * status and bilNm, all strings; BranchCode is the property bound to brnCde.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class RecipientDetails : RecipientBase
    {
        [JsonProperty("brnCde")]
        public string BranchCode { get; set; }

        [JsonProperty("actNo")]
        public string ActNo { get; set; }

        [JsonProperty("payCat")]
        public string PayCat { get; set; }

        [JsonProperty("payStat")]
        public string PayStat { get; set; }

        [JsonProperty("bilNm")]
        public string BilNm { get; set; }
    }
}
