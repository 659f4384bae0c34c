// Stand-in for Xamarin.FormsMaps (Xamarin.Forms.Maps.Android): sets up Google's maps for the
// activity that shows Forms maps.
using Android.App;
using Android.OS;

namespace Xamarin
{
    public static class FormsMaps
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Google's map services need nothing set up here: nothing draws the map.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle)
        {
            IsInitialized = true;
        }
    }
}
