/*
 * Holds one Pay record as a flat bag of strings, GatewayMoney values, reference arrays and flags;
 * PaymentDetails extends it, and PaymentDetailsResponse and SubmitOneTimeResponse carry it as Pay.
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class PayDetails
    {
          /// <summary>
          /// BillLst holds Biller entries, and RefLst below has the same BillerReference type that
          /// each Biller carries in its own RefLst.
          /// </summary>
          public Biller[] BillLst { get; set; }
          public string PayId { get; set; }
          public string PayNckNam { get; set; }
          public string BilrTyp { get; set; }
          public string BilrNam { get; set; }
          public string BilrId { get; set; }      
          /// <summary>
          /// TxnLmt, Amt, Fee, OutBalAmt and Balance use GatewayMoney, while BilrMinAmt and
          /// BilrMaxAmt are plain strings, so comparing them needs parsing first.
          /// </summary>
          public GatewayMoney TxnLmt { get; set; }      
          public Currency TxnCurr { get; set; }     
          public string BillHldAdd { get; set; }       
          /// <summary>
          /// RefNo holds one ReferenceNumber and RefNoLst holds an array; the two are set
          /// independently and nothing here keeps them in step.
          /// </summary>
          public ReferenceNumber RefNo { get; set; }
          public ReferenceNumber[] RefNoLst { get; set; }      
          public GatewayMoney Amt { get; set; }       
          public GatewayMoney Fee { get; set; }      
          public string BilrMinAmt { get; set; }
          public string BilrMaxAmt { get; set; }     
          public GatewayMoney OutBalAmt { get; set; }     
          public string BillHldrNam { get; set; }
          public string CrdNo { get; set; }
          public string BeneNam { get; set; }     
          public GatewayMoney[] BilrAmtLst { get; set; }
          public string BilrSer { get; set; }
          public string BilrAreaCde { get; set; }
          /// <summary>
          /// BillDueDt is text, not a date, so no ordering or expiry check happens here.
          /// </summary>
          public string BillDueDt { get; set; }          
          /// <summary>
          /// BillAmtFlg and AmtEdtFlg are plain bools, so an unset value reads as false.
          /// </summary>
          public bool BillAmtFlg { get; set; }
          public string Narration { get; set; }
          public string InvRefNo { get; set; }
          public string Topup { get; set; }
          public string PhNo { get; set; }          
          public bool AmtEdtFlg { get; set; }           
          /// <summary>
          /// Bundle is a List of BundlePackage, while Bund is a separate string; the two are not
          /// linked here.
          /// </summary>
          public List<BundlePackage> Bundle { get; set; }
          public BillerReference[] RefLst { get; set; }
          public string Bund { get; set; }
          public string Tier { get; set; }
          public string CustNam { get; set; }
          public string CustAdd { get; set; }
          /// <summary>
          /// Name is an IdentifierValue rather than a string, unlike BillHldrNam, BeneNam and
          /// CustNam.
          /// </summary>
          public IdentifierValue Name { get; set; }
          public GatewayMoney Balance { get; set; }   
          public string NarrationFlag { get; set; }
          public string InvoiceStatus { get; set; }
          public string AcctName { get; set; }
    }
}
