/*
 * One history record that combines the GatewayMoney amounts TxnAmt and EqAmt with the strings
 * TxnDt, FxRt and TotFee, a FromAcct account, Stat, PayRson, FxStfNm and FxRefNo, a
 * ChargeDescription and a Remittance. Dates and numbers stay as unparsed strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.TransactionHistory
{
    public class Transaction
    {
        public GatewayMoney TxnAmt { get; set; }

        public string TxnDt { get; set; }

        public string TxnNot { get; set; }

        public string FxRt { get; set; }

        public GatewayMoney EqAmt { get; set; }

        public string TotFee { get; set; }

        public AccountShortFormTransactional FromAcct { get; set; }

        public string Stat { get; set; }

        public string PayRson { get; set; }

        public string FxStfNm { get; set; }

        public string FxRefNo { get; set; }

        public ChargeDescription ChrgesDsc { get; set; }

        public Remittance RemInfo { get; set; }
    }
}
