/*
 * Display content for a credit-card application: labels, an image URL and a string array under
 * descData. The array is null when its key is missing.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardApplicationDetailResponse
	{
		[JsonProperty("hdrLbl")]
		public string HdrLbl { get; set; }

		[JsonProperty("imgURL")]
		public string ImgUrl { get; set; }

		[JsonProperty("descHdrLbl1")]
		public string DescHdrLbl1 { get; set; }

		[JsonProperty("descHdrLbl2")]
		public string DescHdrLbl2 { get; set; }

		[JsonProperty("descData")]
		public string[] DescData { get; set; }
	}
}
