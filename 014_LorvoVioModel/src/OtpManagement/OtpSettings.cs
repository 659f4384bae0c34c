/*
 * Client-side copy of one OTP channel's settings, built from the gateway DTO of the same name.
 */
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings;

namespace LorvoVio.Model.OtpManagement
{
    public class OtpSettings
    {
        public bool IsEnabled { get; set; }
        public string Label { get; set; }
        public string Text { get; set; }
        public bool Value { get; set; }

        /// <summary>
        /// The only way to fill an instance from a DTO, because FromResponse is private. It creates
        /// a new object and copies the four values into it.
        /// </summary>
        public static OtpSettings PopulateFromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings.OtpSettings response)
        {
            var otpSetting = new OtpSettings();
            otpSetting.FromResponse(response);
            return otpSetting;
        }

        private void FromResponse(Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.OtpSettings.OtpSettings response)
        {
            // The DTO's Enabled is stored as IsEnabled, and the other three fields keep their
            // names.
            IsEnabled = response.Enabled;
            Label = response.Label;
            Text = response.Text;
            Value = response.Value;
        }
    }
}
