/*
 * Delete body naming one beneficiary by payId, the same key carried by RecipientDetailResponse and
 * RecipientDetailsRequest.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class BeneficiaryDeleteRequest
    {
        [JsonProperty(PropertyName = "payId")]
        public string PayId { get; set; }
    }
}
