/*
 * Transaction search criteria that add amount, date, type and day-count filters to the inherited
 * account number. Every filter is a string, so callers format amounts, dates and the day count
 * themselves. If the request goes through GetStringDictionary, unset filters are left out.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CASATransactionSearchRequest : AccountNumberRequest
    {
        [JsonProperty("frmAmt")]
        public string FrmAmt { get; set; }

        [JsonProperty("toAmt")]
        public string ToAmt { get; set; }

        [JsonProperty("frmDt")]
        public string FrmDt { get; set; }

        [JsonProperty("toDt")]
        public string ToDt { get; set; }

        [JsonProperty("txnTyp")]
        public string TxnTyp { get; set; }

        [JsonProperty("days")]
        public string Days { get; set; }
    }
}
