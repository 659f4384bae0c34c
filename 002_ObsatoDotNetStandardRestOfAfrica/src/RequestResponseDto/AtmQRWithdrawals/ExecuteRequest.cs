/*
 * Execute body for an ATM QR withdrawal: amount and source account as strings, plus actCde, the
 * same key AtmQRCodeValidateRequest uses for Action.
 */
using System;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Internals.Constants;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.AtmQRWithdrawals
{
    public class ExecuteRequest
    {
        [JsonProperty("txnAmt")]
        public string TxnAmt { get; set; }

        [JsonProperty("frmAct")]
        public string FrmAct { get; set; }
        [JsonProperty("actCde")]
        public string Action { get; set; }

    }
}
