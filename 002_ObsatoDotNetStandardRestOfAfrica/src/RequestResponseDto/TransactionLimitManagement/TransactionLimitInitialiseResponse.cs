/*
 * Bundles a Lbl label, a TransactionLimit list, an UpdateFlg bool that defaults to false, and an
 * AlertMssg string.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionLimitManagement
{
    public class TransactionLimitInitialiseResponse
    {
        public string Lbl { get; set; }

        public List<TransactionLimit> TxnList { get; set; }

        public bool UpdateFlg { get; set; }

        public string AlertMssg { get; set; }
    }
}
