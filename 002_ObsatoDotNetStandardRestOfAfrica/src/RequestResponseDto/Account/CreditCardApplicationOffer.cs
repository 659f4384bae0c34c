/*
 * A product offer. It inherits product code and name from CreditCardProductInformation and adds
 * the offered limit as GatewayMoney, offerSubmitted as a string, and the applnRefNo reference.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardApplicationOffer : CreditCardProductInformation
    {
        [JsonProperty("offerLmt")]
        public GatewayMoney OfferLimit { get; set; }

        [JsonProperty("offerSubmitted")]
        public string OfferSubmitted { get; set; }

        [JsonProperty("applnRefNo")]
        public string ApplnRefNo { get; set; }
    }
}
