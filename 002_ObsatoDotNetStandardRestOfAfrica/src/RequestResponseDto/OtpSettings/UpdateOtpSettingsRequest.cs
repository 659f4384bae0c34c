/*
 * Carries one Option string, unchecked here.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings
{
    public class UpdateOtpSettingsRequest
    {
        public string Option { get; set; }
    }
}
