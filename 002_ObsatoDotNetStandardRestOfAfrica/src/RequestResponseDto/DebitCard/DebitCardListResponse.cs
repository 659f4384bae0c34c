/*
 * Reads itemLst into an array of DebitCardDetails named Cards; a missing key leaves it null.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
	public class DebitCardListResponse
    {
        [JsonProperty("itemLst")]
        public DebitCardDetails[] Cards { get; set; }
    }
}
