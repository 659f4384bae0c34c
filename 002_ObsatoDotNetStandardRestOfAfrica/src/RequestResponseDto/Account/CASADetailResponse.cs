/*
 * Inherits the activity array from CASAActivityListResponse, so a single JSON object supplies both
 * the account details and the activity list.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class CASADetailResponse : CASAActivityListResponse
    {
        [JsonProperty("actDetls")]
        public AccountLongFormCASA ActDetls { get; set; }
    }
}
