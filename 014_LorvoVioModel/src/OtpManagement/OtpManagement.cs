/*
 * Reads the SMS and email one-time-password settings from the gateway and sends the user's chosen
 * channel back. SmsSettings and EmailSettings stay null until GetOtpSettings completes.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;
using System;
using System.Threading.Tasks;

namespace LorvoVio.Model.OtpManagement
{
    public class OtpManagement
    {
        public OtpSettings SmsSettings { get; set; }
        public OtpSettings EmailSettings { get; set; }

        public async Task GetOtpSettings()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IOtpManagementService>().GetOtpSettings();
            // Both properties are replaced with new objects from the same response.
            SmsSettings = OtpSettings.PopulateFromResponse(response.Content.SMS);
            EmailSettings = OtpSettings.PopulateFromResponse(response.Content.Email);
        }

        public async Task UpdateOtpSettings(OtpSettingType otpSetting)
        {
            var request = new UpdateOtpSettingsRequest()
            {
                Option = otpSetting == OtpSettingType.Email ? "e" : "s"
            };

            // Does not refresh SmsSettings or EmailSettings, so GetOtpSettings must be called
            // again to see the change.
            await StateGatewayClient.DependencyContainer.Resolve<IOtpManagementService>().UpdateOtpSettings(request);
        }
    }
}
