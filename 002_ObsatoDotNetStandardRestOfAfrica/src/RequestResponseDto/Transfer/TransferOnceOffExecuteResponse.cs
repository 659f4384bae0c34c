/*
 * Extends OneTimePasswordResponse with one TxnMsg string.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Transfer
{
    public class TransferOnceOffExecuteResponse : OneTimePasswordResponse
    {
        public string TxnMsg { get; set; }
    }
}
