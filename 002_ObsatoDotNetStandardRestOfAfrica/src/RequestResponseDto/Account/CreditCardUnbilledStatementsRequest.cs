/*
 * Has the same account and card number fields as CreditCardBilledStatementsRequest, minus bilDt,
 * and does not inherit from it.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardUnbilledStatementsRequest
    {
        [JsonProperty("actNo")]
        public string ActNo { get; set; }

        [JsonProperty("crdNo")]
        public string CrdNo { get; set; }
    }
}
