/*
 * One entry of an account activity list read from gateway JSON; CASAActivityListResponse holds an
 * array of these.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class ActivityItem
    {
        [JsonProperty("dt")]
        public string Dt { get; set; }

        [JsonProperty("refNo")]
        public string RefNo { get; set; }

        [JsonProperty("txnPrt")]
        public string TxnPrt { get; set; }

        [JsonProperty("drAmt")]
        public GatewayMoney DrAmt { get; set; }

        [JsonProperty("crAmt")]
        public GatewayMoney CrAmt { get; set; }

        /// <summary>
        /// Kept as plain text, unlike the two GatewayMoney amounts above, so callers must parse it
        /// before doing arithmetic.
        /// </summary>
        [JsonProperty("bal")]
        public string Bal { get; set; }
    }
}
