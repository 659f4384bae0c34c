/*
 * Identifies one credit-card application by applnRefNo, the same key returned by
 * ApplicationExecuteResponse, CreditCardApplicationOffer and OpenApplicationDetail.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
	public class CreditCardApplicationViewDetailRequest
	{
        [JsonProperty("applnRefNo")]
        public string ApplnRefNo { get; set; }
    }
}
