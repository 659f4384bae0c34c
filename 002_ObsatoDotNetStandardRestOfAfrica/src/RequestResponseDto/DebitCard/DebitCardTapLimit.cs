/*
 * One adjustable limit: current, minimum and maximum values as strings, plus the txtKey id.
 * Callers must parse them to check that Current lies between Min and Max.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardTapLimit
    {
        [JsonProperty("curVal")]
        public string Current { get; set; }

        [JsonProperty("minVal")]
        public string Min { get; set; }

        [JsonProperty("maxVal")]
        public string Max { get; set; }

        [JsonProperty("txtKey")]
        public string Id { get; set; }


    }
}
