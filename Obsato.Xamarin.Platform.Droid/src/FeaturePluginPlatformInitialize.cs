namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The platform side of the feature plugins (pickers, launcher, biometrics), set up by the main
    /// activity.
    /// </summary>
    public static class FeaturePluginPlatformInitialize
    {
        /// <summary>
        /// The implementations here reach the activity through Xamarin.Essentials and the app
        /// through Application.Context when they are called, so nothing is held ready for them.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
