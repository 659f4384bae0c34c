/*
 * Limit options for a card: DebitCardTapLimit entries under taps and LimitDetail entries under
 * trans.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardInitialiseLimitResponse
    {
        [JsonProperty("taps")]
        public DebitCardTapLimit[] Taps { get; set; }

        [JsonProperty("trans")]
        public LimitDetail[] Transactions { get; set; }

    }
}
