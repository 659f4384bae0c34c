/*
 * Carries one TxnTyp string, null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferOnceOffInitializeRequest
    {     
        public string TxnTyp { get; set; }        
    }
}
