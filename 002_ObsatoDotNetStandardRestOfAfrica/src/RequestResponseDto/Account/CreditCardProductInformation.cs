/*
 * Base type holding product code and name, shared by CreditCardProduct and
 * CreditCardApplicationOffer.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardProductInformation
	{
		[JsonProperty("prdCde")]
		public string PrdCde { get; set; }

		[JsonProperty("prdNm")]
		public string PrdNm { get; set; }
	}
}
