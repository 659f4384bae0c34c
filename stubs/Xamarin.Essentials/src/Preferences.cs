// Part of the Xamarin.Essentials replacement: the app's preferences, kept in preferences.json in
// the app's data folder.
namespace Xamarin.Essentials
{
    public static class Preferences
    {
        private static readonly KeyValueFile Store = new KeyValueFile("preferences.json");

        public static string Get(string key, string defaultValue)
        {
            return Store.Get(key) ?? defaultValue;
        }

        public static bool Get(string key, bool defaultValue)
        {
            return bool.TryParse(Store.Get(key), out var value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            Store.Set(key, value);
        }

        public static void Set(string key, bool value)
        {
            Store.Set(key, value.ToString());
        }
    }
}
