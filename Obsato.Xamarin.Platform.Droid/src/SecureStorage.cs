using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The app's secrets in Xamarin.Essentials' secure storage.
    /// </summary>
    public class SecureStorage : ISecureStorage
    {
        public Task<string> Get(string key) => global::Xamarin.Essentials.SecureStorage.GetAsync(key);

        public Task Set(string key, string value) => global::Xamarin.Essentials.SecureStorage.SetAsync(key, value);
    }
}
