/*
 * Flat request holding the from and to accounts, amount and currency, payee name with three
 * address lines, and bank fields. It also holds an Int-prefixed set that mirrors the Bnk fields,
 * plus charge, reason, three Rem lines, FX fields and SenRecInf strings. Every field except
 * SaveBen is a string, so amounts, flags and codes all travel as text.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class TransferOnceOffValidateRequest
    {
        public string AcctTyp { get; set; }

        public string BnkCde { get; set; }

        public string BrnCde { get; set; }

        public string FrActNo { get; set; }

        public string ToAcctNo { get; set; }

        /// <summary>
        /// TxnAmt is not parsed here, so its decimal format is whatever the caller supplies.
        /// </summary>
        public string TxnAmt { get; set; }

        public string Curr { get; set; }

        public string TxnNote { get; set; }

        /// <summary>
        /// SaveBen is the only bool and reads false whenever it is left unset.
        /// </summary>
        public bool SaveBen { get; set; }

        public string PayNm { get; set; }

        public string Add1 { get; set; }

        public string Add2 { get; set; }

        public string Add3 { get; set; }

        public string Cnt { get; set; }

        public string BnkNm { get; set; }

        public string BrnNm { get; set; }

        public string BnkAd1 { get; set; }

        public string BnkAd2 { get; set; }

        public string BnkCnt { get; set; }

        public string BnkClNt { get; set; }

        public string BnkClCd { get; set; }

        public string BnkSwCd { get; set; }

        /// <summary>
        /// This block repeats the bank name, code, branch, two address lines, country, clearing and
        /// SwCd fields one for one under an Int prefix.
        /// </summary>
        public string IntBnkNm { get; set; }

        public string IntBnkCde { get; set; }

        public string IntBrnCde { get; set; }

        public string IntBnkAd1 { get; set; }

        public string IntBnkAd2 { get; set; }

        public string IntBnkCnt { get; set; }

        public string IntBnkClCd { get; set; }

        public string IntBnkClNt { get; set; }

        public string IntBnkSwCd { get; set; }

        public string Dtlchrg { get; set; }

        public string PayRson { get; set; }

        public string PayDtls { get; set; }

        /// <summary>
        /// Rem1 to Rem3 are three lines, unlike Remittance, which uses Part1 to Part4.
        /// </summary>
        public string Rem1 { get; set; }

        public string Rem2 { get; set; }

        public string Rem3 { get; set; }

        public string FxRef { get; set; }

        public string FxRt { get; set; }

        public string FxStfNm { get; set; }

        public string NickName { get; set; }

        public string SenRecInf { get; set; }

        public string SenRecInf1 { get; set; }

        public string SenRecInf2 { get; set; }

        /// <summary>
        /// MakeInstantPay is a string, unlike the bool SaveBen, so any text is accepted here.
        /// </summary>
        public string MakeInstantPay { get; set; }
    }
}
