/*
 * Holds the privacy policy's URL as a plain settable string.
 */
namespace LorvoVio.Model.PrivacyPolicy
{
    public class PrivacyPolicy
    {
        public string Url { get; set; }
    }
}
