/*
 * Returns FrActLst of AccountShortFormTransactional, a GatewayMoney TxnLmt and a GatewayCurrency
 * CurrLst; no converter attribute is applied to FrActLst.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Payment
{
    public class CardPaymentOnceOffDetailsResponse
        {           
            public AccountShortFormTransactional[] FrActLst { get; set; }        
            public GatewayMoney TxnLmt { get; set; }
            public GatewayCurrency[] CurrLst { get; set; }      
        }
}
