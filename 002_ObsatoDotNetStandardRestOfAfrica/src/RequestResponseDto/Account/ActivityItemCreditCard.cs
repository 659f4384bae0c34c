/*
 * One credit-card activity entry, listed by CreditCardDetails. Unlike ActivityItem, it has a
 * single GatewayMoney amount plus a separate drcrFlg string instead of two amount fields.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class ActivityItemCreditCard
    {
        [JsonProperty("dt")]
        public string Dt { get; set; }

        [JsonProperty("refNo")]
        public string RefNo { get; set; }

        [JsonProperty("txnPrt")]
        public string TxnPrt { get; set; }

        [JsonProperty("amt")]
        public GatewayMoney Amt { get; set; }

        [JsonProperty("drcrFlg")]
        public string DrCrFlg { get; set; }

        [JsonProperty("txnPostDt")]
        public string TxnPostDt { get; set; }
    }
}
