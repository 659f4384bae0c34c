/*
 * Builds the language choices for a selector and finds the one that matches the current setting.
 * English is always first, followed by any additional language codes from the country
 * customisation, each mapped to a display name.
 */
using System;
using System.Collections.Generic;
using LorvoVio.Model;

namespace LorvoVio.ViewModel.Shared.ViewModels.Language
{
    public class LanguageCoordinator
    {
        public static List<ListItemLanguage> GetLanguages()
        {
            List<ListItemLanguage> list = new List<ListItemLanguage>()
            {
                new ListItemLanguage{ FriendlyName= "English", CultureInfoName= "en" }
            };

            if (!StateModel.CountryCustomisation.AdditionalLanguages.IsNullOrEmpty())
            {
                foreach (string isoLanguageCode in StateModel.CountryCustomisation.AdditionalLanguages)
                    list.Add(new ListItemLanguage { FriendlyName = GetLanguageName(isoLanguageCode) , CultureInfoName = isoLanguageCode});
            }
            return list;
        }

        /// <summary>
        /// Compares each CultureInfoName exactly with ApplicationSettings.CultureInfoName and
        /// returns the first matching position, or -1 when none matches. For example, with English
        /// and Portuguese listed and the setting "pt", it returns 1.
        /// </summary>
        public static int GetSelectedIndex(List<ListItemLanguage> languages)
        {
            int index = -1;
            for (int i = 0; i < languages.Count; i++)
            {
                if (languages[i].CultureInfoName == ApplicationSettings.CultureInfoName)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Only the three listed codes are known, and any other code throws. A language added to
        /// the customisation therefore needs a case here, or GetLanguages fails.
        /// </summary>
        private static string GetLanguageName(string cultureName)
        {
            switch (cultureName)
            {
                case "pt":
                    return "Portuguese";
                case "sw":
                    return "Swahili";
                case "fr-HT":
                    return "Seychellois Creole";
                default:
                    throw new Exception($"There is no language associated for the ISO639Code '{cultureName}'. Please add one in LanguageViewModel.GetLanguageName");
            }
        }
    }
}
