/*
 * Wraps an array of ActivityItem entries; CASADetailResponse inherits it, and a missing key leaves
 * it null rather than empty.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CASAActivityListResponse
    {
        [JsonProperty("actActvLst")]
        public ActivityItem[] ActActvLst { get; set; }
    }
}
