/*
 * Execute body for a loan top-up, carrying a single string, destAcct. Under default Newtonsoft
 * settings, an unset value is written as JSON null.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Account
{
    public class LoanTopupExecuteRequest
    {
        [JsonProperty("destAcct")]
        public string DestAcct { get; set; }
    }
}
