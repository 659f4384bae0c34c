/*
 * Carries one TxnMsg string, the same shape as RegisterFingerprintResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class UnregisterFingerprintResponse
    {
        public string TxnMsg { get; set; }
    }
}
