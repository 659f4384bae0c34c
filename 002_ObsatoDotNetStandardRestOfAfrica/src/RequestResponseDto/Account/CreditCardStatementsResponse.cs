/*
 * Wraps one CreditCardStatements under crdDetls; CreditCardBilledStatementsResponse extends it
 * with bilDt options.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardStatementsResponse
    {
        [JsonProperty("crdDetls")]
        public CreditCardStatements CrdDetls { get; set; }
    }
}
