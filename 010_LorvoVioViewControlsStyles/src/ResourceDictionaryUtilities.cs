/*
 * Finds a resource dictionary nested two levels deep in the application's merged resources and
 * caches it on first request.
 */
using System.Linq;
using Xamarin.Forms;

namespace LorvoVio.View.Controls.Styles
{
    public static class ResourceDictionaryUtilities
    {
        private static ResourceDictionary _colorResources;

        public static ResourceDictionary GetColorResources()
        {
            // Later calls return the cached instance, so changes to the merged dictionaries
            // afterward are not seen.
            return _colorResources ?? (_colorResources = GetColorResourcesHelper());
        }
        
        private static ResourceDictionary GetColorResourcesHelper()
        {
            // First() throws if either merged-dictionary list is empty.
            return Application.Current.Resources.MergedDictionaries.First().MergedDictionaries.First();
        }
    }
}
