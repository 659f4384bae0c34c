/*
 * Names one transaction type by TxnId and TxnNm and lists its LimitDetail entries, each with
 * Current, Min and Max.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionLimitManagement
{
    public class TransactionLimit
    {
        public string TxnId { get; set; }

        public string TxnNm { get; set; }

        public List<LimitDetail> Limits { get; set; }
    }
}
