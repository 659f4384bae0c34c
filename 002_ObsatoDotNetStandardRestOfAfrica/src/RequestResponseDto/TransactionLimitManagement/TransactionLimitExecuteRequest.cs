/*
 * Sends TxnTyp with DailyAmt and MaxTxnAmt as strings; no numeric or ordering check happens here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionLimitManagement
{
    public class TransactionLimitExecuteRequest
    {
        public string TxnTyp { get; set; }

        public string DailyAmt { get; set; }

        public string MaxTxnAmt { get; set; }
    }
}
