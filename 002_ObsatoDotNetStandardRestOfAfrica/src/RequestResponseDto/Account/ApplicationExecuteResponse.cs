/*
 * Response carrying an application reference and a message; the C# name ApplicationRefNo differs
 * from its JSON key.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class ApplicationExecuteResponse
	{
		[JsonProperty("applnRefNo")]
		public string ApplicationRefNo { get; set; }

		[JsonProperty("txnMsg")]
		public string TxnMsg { get; set; }
	}
}
