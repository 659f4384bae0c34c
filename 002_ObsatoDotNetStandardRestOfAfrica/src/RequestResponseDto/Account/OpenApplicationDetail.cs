/*
 * One open application: name, id and applnRefNo, the key CreditCardApplicationViewDetailRequest
 * also uses.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class OpenApplicationDetail
    {
		[JsonProperty("applnNm")]
		public string ApplnNm { get; set; }

		[JsonProperty("applnId")]
		public string ApplnId { get; set; }

		[JsonProperty("applnRefNo")]
		public string ApplnRefNo { get; set; }
	}
}
