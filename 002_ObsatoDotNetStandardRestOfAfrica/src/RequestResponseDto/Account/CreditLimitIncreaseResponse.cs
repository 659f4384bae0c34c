/*
 * Result of a limit-increase request, holding only the txnMsg text.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditLimitIncreaseResponse
	{
		[JsonProperty("txnMsg")]
		public string TxnMsg { get; set; }
	}
}
