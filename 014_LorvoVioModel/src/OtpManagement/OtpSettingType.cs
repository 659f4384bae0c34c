/*
 * Channels for one-time password settings: SMS or email.
 */
namespace LorvoVio.Model.OtpManagement
{
    public enum OtpSettingType
    {
        SMS,
        Email
    }
}
