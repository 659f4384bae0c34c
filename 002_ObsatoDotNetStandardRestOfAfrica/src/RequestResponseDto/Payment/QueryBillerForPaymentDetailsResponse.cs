/*
 * Returns values that overlap PayDetails, with Bundle, BillDueDt, Narration, Amt, OutBalAmt,
 * RefLst, Name, Balance and InvoiceStatus matching its types; nothing here copies one into the
 * other.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class QueryBillerForPaymentDetailsResponse
        {
            public List<BundlePackage> Bundle { get; set; }
            public string BillDueDt { get; set; }
            public string Narration { get; set; }
            public GatewayMoney Amt { get; set; }
            public GatewayMoney OutBalAmt { get; set; }
            /// <summary>
            /// BillName, BillerId, BillerCatId and BillPayOpt have no same-named property in
            /// PayDetails, which uses BilrNam and BilrId.
            /// </summary>
            public string BillName { get; set; }
            public string BillerId { get; set; }
            public string BillerCatId { get; set; }
            public string BillPayOpt { get; set; }
            public BillerReference[] RefLst { get; set; }
            public IdentifierValue Name { get; set; }
            public GatewayMoney Balance { get; set; }
            public string InvoiceStatus { get; set; }
        }
}
