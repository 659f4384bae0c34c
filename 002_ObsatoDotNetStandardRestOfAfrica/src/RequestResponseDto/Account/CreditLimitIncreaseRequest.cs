/*
 * Limit-increase request for one card. The amount is a string, and IsInterested, sent under the
 * key setIfInterested, is also a string rather than a bool.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditLimitIncreaseRequest
	{
        [JsonProperty("crdNo")]
        public string CrdNo { get; set; }

        [JsonProperty("amt")]
        public string Amt { get; set; }

        [JsonProperty("setIfInterested")]
        public string IsInterested { get; set; }
    }
}
