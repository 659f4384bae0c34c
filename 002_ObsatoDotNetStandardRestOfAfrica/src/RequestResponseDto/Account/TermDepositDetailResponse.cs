/*
 * Term-deposit view holding one AccountLongFormTMD under tdDetls; the property TdDtls is spelled
 * differently from the key.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Converter;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class TermDepositDetailResponse
    {
        [JsonProperty("tdDetls")]
        public AccountLongFormTMD TdDtls { get; set; }
    }
}
