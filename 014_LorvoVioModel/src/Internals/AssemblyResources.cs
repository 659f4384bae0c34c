using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace LorvoVio.Model.Internals
{
    /// <summary>
    /// This class provides access to assembly resources.
    /// All assembly resources that are placed in the Resources folder of the
    /// LorvoVio.Model assembly are referencable in this class
    /// as embedded resource stream objects.
    /// </summary>
    internal static class AssemblyResources
    {
        /// <summary>
        /// Reads a JSON resource embedded in this assembly by its full manifest name. The name must
        /// match the embedded resource exactly, because a missing resource gives a null stream,
        /// which the reader cannot open.
        /// </summary>
        public static T GetObjectFromResourcePath<T>(string resourcePath) where T : class
        {
            return ReadResourceStream<T>(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath));
        }

        /// <summary>
        /// Tries a culture-specific variant of the resource first and falls back to the plain name.
        /// For example, with UI culture "pt", "languageList-var.json" is tried as
        /// "languageList-var_pt.json".
        /// </summary>
        public static T GetCultureAwareObjectFromResourcePath<T>(string resourcePath) where T : class
        {
            var platformCultureName = GetUserInterfaceCulture();
            // Empty means the UI culture is the default neutral one, so no suffix is added and the
            // plain file is used.
            if (!string.IsNullOrEmpty(platformCultureName))
            {
                platformCultureName = "_" + platformCultureName;
            }

            // Convert file naming pattern "filename-var.extension" to "filename-var_en.extension" (ex. "languageList-var.json" to "languageList-var_en.json")
            var resourceCultureSpecificPath = Path.GetFileNameWithoutExtension(resourcePath) + platformCultureName + Path.GetExtension(resourcePath);

            // Attempting to find requested file with current language tag
            var assembly = Assembly.GetExecutingAssembly();
            // Only the file name and extension are kept, so any directory part of resourcePath is
            // dropped before the culture suffix is applied.
            var resource = assembly.GetManifestResourceStream(resourceCultureSpecificPath);

            // If attempt failed falling back to non specific file
            if (resource == null)
            {
                resource = assembly.GetManifestResourceStream(resourcePath);
            }

            // The fallback stream can also be null when neither name exists, and then reading
            // fails.
            return ReadResourceStream<T>(resource);
        }

        /// <summary>
        /// Normalises a culture name to a lower-case language and an upper-case region, splitting
        /// only at the first '-'. For example "EN-et" becomes "en-ET" and "PT" becomes "pt". A null
        /// argument throws.
        /// </summary>
        public static string FormatCultureName(string cultureInfoName)
        {
            var split = cultureInfoName.Split(new[] { '-' }, 2); // split "en-ET" to "en" and "ET"
            var formatted = split[0].ToLower();  // "en" part is a ISO 639-1 code so converted to lower
            if (split.Length > 1)
            {
                formatted += string.Format("{0}{1}", '-', split[1].ToUpper());
            }

            return formatted;
        }

        public static string GetMappedLanguageIdentifier(string cultureInfoName)
        {
            // Literature to read about culture codes next:
            // MS  ->  https://docs.microsoft.com/en-us/windows/uwp/globalizing/manage-language-and-region#setting-a-per-user-language-priority-list-using-other-user-accounts
            // IANA ->  https://www.iana.org/assignments/language-subtag-registry/language-subtag-registry
            // BCP ->  https://tools.ietf.org/html/bcp47#page-4
            // ISO 639-1 -> https://en.wikipedia.org/wiki/ISO_639-1
            // ISO 639-3 -> https://en.wikipedia.org/wiki/ISO_639-3

            // Assumptions:
            // sc - bylingual French/Creole (fr-HT), earlier was "HT" but MS languages are "fn-HT" in "Administrative Language" tab

            // In our context we're talking about ISO 639-1 language code and ISO 3166 region (not to be confused with CLDR - Unicode CLDR Regions that are UN M.49)
            var mappedLanguages = new Dictionary<string, string>
            {
                {"en", "en"},    // from Language Tab in Language Selector   / ANDROID
                {"pt", "pt"},    // from Language Tab in Language Selector   / ANDROID
                {"sw", "sw"},    // from Language Tab in Language Selector   / ANDROID
                {"fr-HT", "sc"}, // from Admin Tab in Language Selector       / ANDROID
                {"en-US", "en"} // from WEB customer channel for internal portal used for testing
            };

            // Any culture name not in the table, including a regional variant such as "pt-BR",
            // maps to "en". Matching is exact and case-sensitive.
            var convertedName = "en"; // default language it is like kinda fall back to English when language is not supported

            if (mappedLanguages.ContainsKey(cultureInfoName))
            {
                convertedName = AssemblyResources.FormatCultureName(mappedLanguages[cultureInfoName]);
            }

            return convertedName;
        }

        /// <summary>
        /// Returns the lower-cased UI culture name, or an empty string when it equals the default
        /// neutral culture, so callers use the non-suffixed resource for that culture.
        /// </summary>
        private static string GetUserInterfaceCulture(string defaultNeutralCulture = "en")
        {
            string cultureName = CultureInfo.CurrentUICulture.Name.ToLower();

            // Making sure that default values is not suppressed. Gateway is started to support not only two digit language codes that is
            // used in Android/iOS but three and also currently (2018-09-07), they also accept region codes, candidly it was not agreed that 
            // we will not supply region codes with language get eventually. We can't create like them files for all cultures known in all the 
            // world and we don't have any proper testing tool to validate what variants of a user input will ...
            if (cultureName == defaultNeutralCulture.ToLower())
            {
                return string.Empty;
            }

            return cultureName;
        }

        /// <summary>
        /// Disposing the reader also closes the stream. The method returns null when the JSON text
        /// is "null".
        /// </summary>
        private static T ReadResourceStream<T>(Stream stream) where T : class
        {
            string rawJsonString;

            using (StreamReader reader = new StreamReader(stream))
            {
                rawJsonString = reader.ReadToEnd();
            }

            return JsonConvert.DeserializeObject<T>(rawJsonString);
        }
    }
}
