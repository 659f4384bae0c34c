/*
 * Product list page: a header label and ccOfferList of CreditCardProduct items, null when the key
 * is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardProductListResponse
    {
        [JsonProperty("hdrLbl")]
        public string HdrLbl { get; set; }

        [JsonProperty("ccOfferList")]
        public List<CreditCardProduct> CcOfferList { get; set; }
    }
}
