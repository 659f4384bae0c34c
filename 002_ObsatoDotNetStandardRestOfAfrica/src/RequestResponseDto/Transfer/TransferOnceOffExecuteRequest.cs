/*
 * TxnRefNo and ShowPopUp are strings; ShowPopUp is text, not a bool.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferOnceOffExecuteRequest
    {    
        public string TxnRefNo { get; set; }
        public string ShowPopUp { get; set; }
    }
}
