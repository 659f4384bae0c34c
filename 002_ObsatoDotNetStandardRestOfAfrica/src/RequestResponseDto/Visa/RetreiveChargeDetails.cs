/*
 * Combines a TotalFeeAmount, its currency code, untyped Charges and an external reference with a
 * status block. The status block holds the Info, FrcUp and Success bools and the ResCde, ResMsg,
 * ErrTyp, Context and TxnTyp strings. The bools default to false, so a missing Success reads as
 * false.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Visa
{
    public class RetreiveChargeDetails
    {
        public TotalFeeAmount TotalFeeAmount { get; set; }

        public object Charges { get; set; }

        public string TotalFeeAmountCurrencyCode { get; set; }

        public string ExternalTransactionReferenceNo { get; set; }

        public bool Info { get; set; }

        public bool FrcUp { get; set; }

        public string Context { get; set; }

        public string TxnTyp { get; set; }

        public bool Success { get; set; }

        public string ResCde { get; set; }

        public string ResMsg { get; set; }

        public string ErrTyp { get; set; }
    }
}
