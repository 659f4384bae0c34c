/*
 * Holds a limit-increase amount as GatewayMoney; the C# name differs from its JSON key amt.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class LimitIncreaseDetails
	{
        [JsonProperty("amt")]
        public GatewayMoney LimitIncreaseAmt { get; set; }
    }
}
