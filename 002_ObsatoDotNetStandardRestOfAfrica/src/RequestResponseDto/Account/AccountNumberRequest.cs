/*
 * Request holding a single account number; CASATransactionSearchRequest and DebitCardDetailRequest
 * extend it.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class AccountNumberRequest
    {
        [JsonProperty("actNo")]
        public string ActNo { get; set; }
    }
}
