/*
 * Option entry pairing a txtKey id with a desc label, used for both reasons and delivery methods.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class Reason
    {
        [JsonProperty("txtKey")]
        public string Id { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }
    }
}
