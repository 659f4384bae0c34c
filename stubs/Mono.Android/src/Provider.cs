// Stand-in for Android.Content.ContentResolver and Android.Provider.Settings: the phone's system
// settings. The one phone the device stand-in plays has a fixed Android ID.
namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            /// <summary>The value of the secure setting, null for a setting the phone does not have.</summary>
            public static string GetString(Android.Content.ContentResolver resolver, string name)
            {
                return name == AndroidId ? "3f9c2a7d51e8b046" : null;
            }
        }
    }
}
