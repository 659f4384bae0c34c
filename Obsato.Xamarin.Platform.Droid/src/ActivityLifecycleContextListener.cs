namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// Follows the app's activities for the platform code, set up by the main activity.
    /// </summary>
    public static class ActivityLifecycleContextListener
    {
        /// <summary>
        /// The app has the one main activity, which sets itself as DynamicMessageAlert.CurrentActivity,
        /// and the implementations here take the app's context from Application.Context, so no
        /// activity needs following.
        /// </summary>
        public static void Initialize(Android.App.Application application)
        {
        }
    }
}
