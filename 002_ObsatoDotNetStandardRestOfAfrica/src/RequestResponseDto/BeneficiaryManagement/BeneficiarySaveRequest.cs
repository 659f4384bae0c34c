/*
 * Save body holding txnRefNo, the key RecipientDetailResponse also carries, and Activate, sent
 * under oneTimeCodeActivated as a string rather than a bool.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiarySaveRequest
    {
        [JsonProperty(PropertyName = "txnRefNo")]
        public string TxnRefNo { get; set; }

        [JsonProperty(PropertyName = "oneTimeCodeActivated")]
        public string Activate { get; set; }
    }
}
