/*
 * Starts a card action by sending the card's txtKey, which DebitCardDetails exposes as Id,
 * together with the actCde action string.
 */
using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardInitialiseRequest
    {
        [JsonProperty(PropertyName = "txtKey")]
        public string CardId { get; set; }

        [JsonProperty(PropertyName = "actCde")]
        public string Action { get; set; }
    }
}
