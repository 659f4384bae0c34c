/*
 * Keeps the app's settings as key-value pairs in Xamarin.Essentials' preferences, each member
 * passing straight through.
 */
namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The app's settings in Xamarin.Essentials' preferences.
    /// </summary>
    public class Preferences : IPreferences
    {
        /// <summary>
        /// defaultValue comes back when the key holds no value.
        /// </summary>
        public string Get(string key, string defaultValue) => global::Xamarin.Essentials.Preferences.Get(key, defaultValue);

        public void Set(string key, string value) => global::Xamarin.Essentials.Preferences.Set(key, value);

        public void Set(string key, bool value) => global::Xamarin.Essentials.Preferences.Set(key, value);
    }
}
