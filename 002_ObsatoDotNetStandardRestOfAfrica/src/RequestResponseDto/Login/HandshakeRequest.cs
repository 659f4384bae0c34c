/*
 * Carries one DeviceIdentifier string, null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Login
{
    public class HandshakeRequest
    {
        public string DeviceIdentifier { get; set; }
    }
}
