/*
 * Inherits the OneTimePasswordResponse fields and adds the txnMsg text returned after execution.
 */
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.DebitCard
{
    public class DebitCardManagementExecuteResponse : OneTimePasswordResponse
    {
        [JsonProperty("txnMsg")]
        public string TxnMsg { get; set; }
    }
}
