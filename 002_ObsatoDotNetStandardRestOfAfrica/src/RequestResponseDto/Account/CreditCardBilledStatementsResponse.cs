/*
 * Adds the list of available bilDt values to the card details inherited from
 * CreditCardStatementsResponse.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CreditCardBilledStatementsResponse : CreditCardStatementsResponse
    {
        [JsonProperty("bilDt")]
        public List<string> BilDt { get; set; }
    }
}
