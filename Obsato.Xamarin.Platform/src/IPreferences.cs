namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Plain key/value settings that outlive the app's process (language, stored usernames).
    /// </summary>
    public interface IPreferences
    {
        /// <summary>The value stored under the key, or defaultValue when there is none.</summary>
        string Get(string key, string defaultValue);

        /// <summary>Stores the text under the key, replacing any earlier value.</summary>
        void Set(string key, string value);

        /// <summary>Stores the switch under the key, replacing any earlier value.</summary>
        void Set(string key, bool value);
    }
}
