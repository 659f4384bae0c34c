/*
 * Page header, additional info, an array of Reason entries and DeliveryMethods. DeliveryMethods is
 * typed as a single Reason, so dlvMthds must hold one object rather than an array to bind.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardInitialiseResponse
    {
        [JsonProperty("pgHdr")]
        public string PgHeader { get; set; }

        [JsonProperty("addInfo")]
        public string AdditionalInfo { get; set; }

        [JsonProperty("rsn")]
        public Reason[] Reasons { get; set; }

        [JsonProperty("dlvMthds")]
        public Reason DeliveryMethods { get; set; }
    }
}
