/*
 * Key-label pair with the same typKey and typLabl keys as TypeValue, kept as a separate type.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.BeneficiaryManagement
{
    public class PayType
    {
        [JsonProperty(PropertyName = "typKey")]
        public string TypKey { get; set; }

        [JsonProperty(PropertyName = "typLabl")]
        public string TypLabl { get; set; }
    }
}
