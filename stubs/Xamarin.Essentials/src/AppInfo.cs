// Part of the Xamarin.Essentials replacement: the app's entry in the phone's settings.
namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        /// <summary>
        /// Opens the phone's settings screen for the app. The device stand-in has no settings
        /// screen, so the user stays in the app.
        /// </summary>
        public static void ShowSettingsUI()
        {
        }
    }
}
