/*
 * A listed product that inherits code and name from CreditCardProductInformation and adds an image
 * URL, a description and fees, all as strings.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardProduct : CreditCardProductInformation
    {
        [JsonProperty("imgURL")]
        public string ImgURL { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }

        [JsonProperty("fees")]
        public string Fees { get; set; }
    }
}
