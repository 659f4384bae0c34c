/*
 * Execute body for a debit-card management action: reason code, card txtKey, actCde action,
 * delivery method under particulars, branch code and name, pin and card number, all strings. The
 * class marks no field as required, so under default settings every unset field is written as JSON
 * null.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardManagementExecuteRequest
    {
        [JsonProperty(PropertyName = "reasonCde")]
        public string ReasonCde { get; set; }

        [JsonProperty(PropertyName = "txtKey")]
        public string CardId { get; set; }

        [JsonProperty(PropertyName = "actCde")]
        public string Action { get; set; }

        [JsonProperty(PropertyName = "particulars")]
        public string DeliveryMethod { get; set; }

        [JsonProperty(PropertyName = "brnCde")]
        public string BrnCde { get; set; }

        [JsonProperty(PropertyName = "brnNm")]
        public string BrnNm { get; set; }

        /// <summary>
        /// Pin is a plain string property and is serialized exactly as set, together with the rest
        /// of the body.
        /// </summary>
        [JsonProperty(PropertyName = "pin")]
        public string Pin { get; set; }

        [JsonProperty(PropertyName = "crdNo")]
        public string CardNo { get; set; }
    }
}
