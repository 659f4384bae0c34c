/*
 * Returns charge and Remittance objects, reason and details, TxnAmt and EqAmt as GatewayMoney,
 * Curr, a nested PayInfo, note, TxnRefNo and ChrgMsg. The rate is named FxRate here but FxRt in
 * ValidateRequest and Transaction.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ValidateResponse
    {
        public ChargeDescription ChrgesDesc { get; set; }

        public Remittance RemInfo { get; set; }

        public string PayRson { get; set; }

        public string PayDtls { get; set; }

        public GatewayMoney TxnAmt { get; set; }

        public string Curr { get; set; }

        public PayInfo PayInfo { get; set; }

        public string FxRate { get; set; }

        public GatewayMoney EqAmt { get; set; }

        public string TxnNot { get; set; }

        public string TxnRefNo { get; set; }

        public string ChrgMsg { get; set; }
    }
}
