/*
 * Adds TxnMsg and RefNo to the TxnRefNo and OTP text fields inherited from the base.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto
{
    public class ExecuteResponse : OneTimePasswordResponse
    {
        public string TxnMsg { get; set; }

        public string RefNo { get; set; }
    }
}
