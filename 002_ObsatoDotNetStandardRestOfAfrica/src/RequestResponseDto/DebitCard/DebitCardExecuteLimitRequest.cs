/*
 * Sets a card limit: Id goes out as txtKey, and the limit goes out as particulars, the same key
 * DebitCardManagementExecuteRequest uses for DeliveryMethod.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardExecuteLimitRequest
    {
        [JsonProperty(PropertyName = "txtKey")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "particulars")]
        public string Limit { get; set; }
    }
}
