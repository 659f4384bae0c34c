/*
 * Holds two OtpSettings values, SMS and Email, each null until set.
 */
namespace Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings
{
    public class OtpSettingsResponse 
    {        
        public OtpSettings SMS { get; set; }        
        public OtpSettings Email { get; set; }
    }
}
