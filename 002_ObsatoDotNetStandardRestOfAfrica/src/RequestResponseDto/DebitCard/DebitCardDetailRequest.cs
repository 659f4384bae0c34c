/*
 * Adds interCde to the inherited account number; the property holding it is named AccNoCorrelated.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardDetailRequest : Account.AccountNumberRequest
    {
        [JsonProperty("interCde")]
        public string AccNoCorrelated { get; set; }
    }
}
