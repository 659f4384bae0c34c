// Part of the Xamarin.Essentials replacement: its Android entry points, which the app's activities
// call as the host creates them.
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// The activity last initialised, i.e. the one on screen.
        /// </summary>
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }

        /// <summary>
        /// Completes the permission requests Essentials makes. It makes none on the device
        /// stand-in (location and files come from the device's settings), so none is waiting.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }
}
