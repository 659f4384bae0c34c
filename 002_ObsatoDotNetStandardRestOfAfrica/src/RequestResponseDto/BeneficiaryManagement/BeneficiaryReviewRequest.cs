/*
 * Base review body holding only nkNm; the fund-transfer and bill-payment review requests extend
 * it.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryReviewRequest
    {
        [JsonProperty(PropertyName = "nkNm")]
        public string NkNm { get; set; } // Nickname
    }
}
