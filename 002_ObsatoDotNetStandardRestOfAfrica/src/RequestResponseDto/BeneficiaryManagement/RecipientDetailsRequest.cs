/*
 * Request for one recipient by payId, with a paySer string alongside. Under default settings, an
 * unset field serializes as JSON null.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class RecipientDetailsRequest
    {
        [JsonProperty(PropertyName = "paySer")]
        public string PaySer { get; set; }

        [JsonProperty(PropertyName = "payId")]
        public string PayId { get; set; }
    }
}
