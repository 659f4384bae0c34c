/*
 * Returns a PaymentModel, a FundTransfer in FtJsonMod, a GatewayMoney TxnLmt, two bools that
 * default to false, and a LocalCurr string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferOnceOffInitializeResponse
    {       
        public PaymentModel PaymentModel { get; set; }       
        public FundTransfer FtJsonMod { get; set; }       
        public GatewayMoney TxnLmt { get; set; }       
        public bool EnableNegoRate { get; set; }
        public bool Fcy1fcy2 { get; set; }
        public string LocalCurr { get; set; }
    }
}
