/*
 * One listed debit card. Generic gateway keys map to readable names: interCde to ActNo, txtKey to
 * Id, desc to Name, nxtField to StatusNm and actCde to StatusCd.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardDetails
    {
        [JsonProperty("interCde")]
        public string ActNo { get; set; }

        [JsonProperty("txtKey")]
        public string Id { get; set; }

        [JsonProperty("mkedVal")]
        public string Number { get; set; }

        /// <summary>
        /// UnmaskNumber is read from fndVal, while Number above comes from mkedVal; they are
        /// separate strings.
        /// </summary>
        [JsonProperty("fndVal")]
        public string UnmaskNumber { get; set; }

        [JsonProperty("desc")]
        public string Name { get; set; }

        [JsonProperty("nxtField")]
        public string StatusNm { get; set; }

        [JsonProperty("actCde")]
        public string StatusCd { get; set; }

        [JsonProperty("crdExpir")]
        public string Expiry { get; set; }

        [JsonProperty("reasonCde")]
        public string ReasonCde { get; set; }
    }
}
