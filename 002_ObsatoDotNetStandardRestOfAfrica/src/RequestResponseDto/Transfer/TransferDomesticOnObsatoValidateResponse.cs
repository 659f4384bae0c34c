/*
 * A flat response of strings and GatewayMoney values, all null until set; it does not inherit
 * OneTimePasswordResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferDomesticOnObsatoValidateResponse
    {
        public string PayId { get; set; }
        public string PayName { get; set; }
        public string BeneName { get; set; }
        public string BeneBrnCde { get; set; }
        /// <summary>
        /// Fee is GatewayMoney while TotFee is a string, so the two need different handling before
        /// they can be compared.
        /// </summary>
        public GatewayMoney Fee { get; set; }
        public string ChrgMsg { get; set; }
        public string FrActNo { get; set; }
        public string ToActNo { get; set; }
        public string TxnDt { get; set; }
        public string TxnNot { get; set; }
        public string TxnRefNo { get; set; }
        /// <summary>
        /// FxRt stays a string, while TxnAmt, EqAmt and TxnLmt use GatewayMoney.
        /// </summary>
        public string FxRt { get; set; }
        public string TotFee { get; set; }
        /// <summary>
        /// FrMskActNo and ToMskActNo sit beside FrActNo and ToActNo as separate strings, set
        /// independently.
        /// </summary>
        public string FrMskActNo { get; set; }
        public string ToMskActNo { get; set; }
        /// <summary>
        /// Curr, ToActCurr and FrActCurr are three independent strings; nothing here keeps them
        /// consistent.
        /// </summary>
        public string Curr { get; set; }
        public string ToActCurr { get; set; }
        public string FrActCurr { get; set; }
        public GatewayMoney TxnAmt { get; set; }
        public GatewayMoney EqAmt { get; set; }
        public string ToActDesc { get; set; }
        public string FrmActDesc { get; set; }
        public GatewayMoney TxnLmt { get; set; }
    }
}
