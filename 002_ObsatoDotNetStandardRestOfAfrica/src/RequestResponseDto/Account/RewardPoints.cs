/*
 * Four reward point values, all kept as strings, so comparing or summing them needs parsing first.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class RewardPoints
	{
        [JsonProperty("prevBal")]
        public string PrevBal { get; set; }

        [JsonProperty("ptsRede")]
        public string PtsRede { get; set; }

        [JsonProperty("ptsEarn")]
        public string PtsEarn { get; set; }

        [JsonProperty("newBal")]
        public string NewBal { get; set; }
    }
}
