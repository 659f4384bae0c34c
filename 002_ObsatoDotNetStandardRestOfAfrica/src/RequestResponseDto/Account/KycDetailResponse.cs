/*
 * Two string fields, cinNo and phyAddrs, kept exactly as received with no parsing.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class KycDetailResponse
    {
        [JsonProperty("cinNo")]
        public string CinNo { get; set; }

        [JsonProperty("phyAddrs")]
        public string PhyAddrs { get; set; }
    }
}
