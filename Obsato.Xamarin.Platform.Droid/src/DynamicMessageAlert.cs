using Android.App;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// Holds the app's current activity, over which platform messages are shown.
    /// </summary>
    public static class DynamicMessageAlert
    {
        /// <summary>
        /// The activity the dialogs show over; the main activity sets itself here when it is created.
        /// </summary>
        public static Activity CurrentActivity { get; set; }
    }
}
