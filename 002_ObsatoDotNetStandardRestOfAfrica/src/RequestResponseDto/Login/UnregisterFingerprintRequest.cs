/*
 * Adds nothing to RegisterFingerprintRequest and reuses all five inherited strings.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class UnregisterFingerprintRequest : RegisterFingerprintRequest
    {
    }
}
