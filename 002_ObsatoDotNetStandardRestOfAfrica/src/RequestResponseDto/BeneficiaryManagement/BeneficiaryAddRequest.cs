/*
 * Add-beneficiary body carrying only payTyp; BeneficiaryAddResponse returns the full
 * RecipientDetailResponse shape.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryAddRequest
    {
        [JsonProperty(PropertyName = "payTyp")]
        public string PayTyp { get; set; } // Type of beneficiary
    }
}
