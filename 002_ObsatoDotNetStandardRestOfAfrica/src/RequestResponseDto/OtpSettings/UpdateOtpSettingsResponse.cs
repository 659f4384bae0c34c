/*
 * Declares nothing of its own and exposes only what OneTimePasswordResponse declares.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings
{
    public class UpdateOtpSettingsResponse : OneTimePasswordResponse
    {
    }
}
