using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Obsato.DotNetStandard.DataTypes
{
    /// <summary>
    /// Assembly extentions for working with embedded json resources in portable class
    /// libraries. Works with both this PCL and the main application assembly.
    ///
    /// Read Only.
    ///<remarks>
    ///Allows loading of embedded resource files from this assembly, as well as the application assembly it is embedded in this package
    ///</remarks>
    /// </summary>
    public static class AssemblyResources
    {
        /// <summary>
        /// Get's a deserialised object from a embedded resource file with a path that matches the supplied path.
        /// Used to load the secure configuration in the main application assembly.
        /// </summary>
        /// <param name="resourcePath">The embedded resource path.</param>
        public static T GetObjectFromResourcePath<T>(string resourcePath) where T : class
        {
            // Resolves to the assembly that called this method, so resources are read from the
            // caller's assembly, not this one.
            var callingAssembly = Assembly.GetCallingAssembly();

            return GetObjectFromResourcePath<T>(callingAssembly, resourcePath);
        }

        /// <summary>
        /// Get's a deserialised object from a embedded resource file with a path that matches the supplied path.
        /// Used to load the secure configuration in the main application assembly.
        /// </summary>
        /// <param name="resourcePath">The embedded resource path.</param>
        public static T GetObjectFromResourcePath<T>(Assembly assembly, string resourcePath) where T : class
        {
            // Returns null when no resource has this exact name. ReadResourceStream then throws.
            var stream = assembly.GetManifestResourceStream(resourcePath);

            return ReadResourceStream<T>(stream);
        }

        /// <summary>
        /// Get's a culture dependant deserialised object from a embedded resource file with a path that matches the supplied path.
        /// </summary>
        /// <param name="resourcePath">The embedded resource path.</param>
        public static T GetCultureAwareObjectFromResourcePath<T>(string resourcePath) where T : class
        {
            // Build the resource path based on the culture. The default culture is 'en', so if
            // we're using that, we can just fetch the regular file name, otherwise we need to
            // append the culture onto it.
            var culture = GetUserInterfaceCulture();
            if (!string.IsNullOrEmpty(culture))
                culture = "_" + culture;

            // Only the file name is kept, so the culture is inserted before the extension. For
            // example, "Settings.json" with UI culture fr-FR gives "Settings_fr-fr.json".
            string cultureResourcePath = Path.GetFileNameWithoutExtension(resourcePath) + culture + Path.GetExtension(resourcePath);

            // Fetch the object from this path, falling back to the culture independent version
            // if one doesn't exist for the selected culture
            var callingAssembly = Assembly.GetCallingAssembly();
            // The culture-specific name is tried first, then the plain name.
            var stream = callingAssembly.GetManifestResourceStream(cultureResourcePath);
            if (stream == null)
            {
                stream = callingAssembly.GetManifestResourceStream(resourcePath);
            }

            return ReadResourceStream<T>(stream);
        }

        private static T ReadResourceStream<T>(Stream stream) where T : class
        {
            string contents;

            // A null stream makes the StreamReader constructor throw ArgumentNullException.
            // Disposing the reader also closes the stream.
            using (var reader = new StreamReader(stream))
            {
                contents = reader.ReadToEnd();
            }

            // Deserialised with Newtonsoft.Json default settings.
            var settings = JsonConvert.DeserializeObject<T>(contents);

            return settings;
        }

        /// <summary>
        /// Only an exact match with the neutral name counts as the default, so "en-US" still
        /// returns "en-us" and gets a suffix.
        /// </summary>
        private static string GetUserInterfaceCulture(string defaultNeutralCulture = "en")
        {
            // Lower-cased, so culture-specific resource names must use lower case.
            var userUiCulture = System.Globalization.CultureInfo.CurrentUICulture.Name.ToLower();

            // Use the app defined default neutral Culture if it is found to be the same as the native UI Culture
            if (userUiCulture == defaultNeutralCulture.ToLower())
                return string.Empty;

            return userUiCulture;
        }
    }
}
