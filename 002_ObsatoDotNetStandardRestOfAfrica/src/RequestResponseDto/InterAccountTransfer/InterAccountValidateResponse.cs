/*
 * TxnRefNo and FxRt come back as strings while EqAmt uses GatewayMoney; all three are null until
 * set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.InterAccountTransfer
{
    public class InterAccountValidateResponse 
    {       
        public string TxnRefNo { get;  set; }        
        public string FxRt { get; set; }       
        public GatewayMoney EqAmt { get; set; }      
    }
}
