/*
 * Reads a JSON text resource embedded in the given assembly and deserializes it into an instance
 * of T with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.IO;
using System.Reflection;

namespace LorvoVio.ViewModel
{
    public static class FileHelper
    {
        public static T GetObjectFromResourcePath<T>(Assembly assembly, string resourcePath) where T : class
        {
        	Stream resource = assembly.GetManifestResourceStream(resourcePath);
			string result = string.Empty;
			using (var reader = new StreamReader(resource))
			{
				result = reader.ReadToEnd();
			}
			return JsonConvert.DeserializeObject<T>(result);
        }
    }
}
