// Part of the Xamarin.Essentials replacement: a string dictionary kept as a JSON file in the app's
// data folder, the store behind Preferences and SecureStorage.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    internal sealed class KeyValueFile
    {
        private readonly string _fileName;
        private readonly object _lock = new object();

        internal KeyValueFile(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// The folder is read on every access, so a changed data folder is followed at once.
        /// </summary>
        private string FilePath => Path.Combine(DeviceSettings.DataFolder, _fileName);

        internal string Get(string key)
        {
            lock (_lock)
            {
                return Read().TryGetValue(key, out var value) ? value : null;
            }
        }

        internal void Set(string key, string value)
        {
            lock (_lock)
            {
                var values = Read();
                // A null value removes the key, as the platform stores do.
                if (value == null)
                {
                    values.Remove(key);
                }
                else
                {
                    values[key] = value;
                }

                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        private Dictionary<string, string> Read()
        {
            var path = FilePath;
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }
    }
}
