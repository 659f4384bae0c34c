/*
 * Reads a JSON text embedded as a manifest resource in this assembly and turns it into an object
 * of the requested class type with Json.NET.
 */
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace LorvoVio.Droid.Internals
{
    internal static class FileHelper
    {
        public static T GetObjectFromResourcePath<T>(string resourcePath) where T : class
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            // An unknown resource name gives a null stream, and the StreamReader constructor then
            // throws.
            Stream stream = assembly.GetManifestResourceStream(resourcePath);
            string jsonString = string.Empty;
            using (StreamReader r = new StreamReader(stream))
            {
                jsonString = r.ReadToEnd();
            }

            return JsonConvert.DeserializeObject<T>(jsonString);
        }
    }
}
