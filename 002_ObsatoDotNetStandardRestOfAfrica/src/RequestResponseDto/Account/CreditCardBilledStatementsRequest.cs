/*
 * Request with an account number, a card number and one bilDt string.
 * CreditCardBilledStatementsResponse returns a list of strings under the same key.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardBilledStatementsRequest
    {
        [JsonProperty("actNo")]
        public string ActNo { get; set; }

        [JsonProperty("crdNo")]
        public string CrdNo { get; set; }

        [JsonProperty("bilDt")]
        public string BilDt { get; set; }
    }
}
