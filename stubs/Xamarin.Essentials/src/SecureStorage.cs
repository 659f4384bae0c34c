// Part of the Xamarin.Essentials replacement: secure storage, kept in securestorage.json in the
// app's private data folder (the phone's key store is not here, so values are not encrypted).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static readonly KeyValueFile Store = new KeyValueFile("securestorage.json");

        /// <summary>
        /// Null when nothing is stored under the key.
        /// </summary>
        public static Task<string> GetAsync(string key)
        {
            return Task.FromResult(Store.Get(key));
        }

        public static Task SetAsync(string key, string value)
        {
            Store.Set(key, value);
            return Task.CompletedTask;
        }
    }
}
