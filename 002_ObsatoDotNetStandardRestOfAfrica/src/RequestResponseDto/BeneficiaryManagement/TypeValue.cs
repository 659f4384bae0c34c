/*
 * Key-label pair used for beneficiary categories and pay type; structurally identical to PayType.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class TypeValue
    {
        [JsonProperty(PropertyName = "typKey")]
        public string TypKey { get; set; }

        [JsonProperty(PropertyName = "typLabl")]
        public string TypLabl { get; set; }
    }
}
