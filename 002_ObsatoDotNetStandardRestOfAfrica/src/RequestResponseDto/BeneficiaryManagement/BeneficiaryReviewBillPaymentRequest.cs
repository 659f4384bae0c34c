using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    /// <summary>
    /// The bill payment review form. It inherits "nkNm" and adds the biller fields.
    /// </summary>
    public class BeneficiaryReviewBillPaymentRequest : BeneficiaryReviewRequest
    {
        [JsonProperty(PropertyName = "bilId")]
        public string BilId { get; set; } // Code of selected biller - D1201 or 001034

        /// <summary>
        /// The reference number is sent as entered. Trimming happens only when the request is
        /// flattened.
        /// </summary>
        [JsonProperty(PropertyName = "refNo")]
        public string RefNo { get; set; } // Reference number - Use +27 always supplied with country code

        [JsonProperty(PropertyName = "blHodNm")]
        public string BlHodNm { get; set; } // Name of beneficiary

        [JsonProperty(PropertyName = "blHodAd")]
        public string BlHodAd { get; set; } // Address of beneficiary
    }
}
