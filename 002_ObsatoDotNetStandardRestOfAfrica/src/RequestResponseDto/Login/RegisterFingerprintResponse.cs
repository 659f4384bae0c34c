/*
 * Carries one TxnMsg string, the same shape as UnregisterFingerprintResponse.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class RegisterFingerprintResponse
    {
        public string TxnMsg { get; set; }
    }
}
