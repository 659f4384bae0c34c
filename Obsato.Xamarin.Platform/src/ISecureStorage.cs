using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Key/value storage kept encrypted by the device, for secrets such as the install identifier
    /// and the key that encrypts the app's preferences.
    /// </summary>
    public interface ISecureStorage
    {
        /// <summary>The value stored under the key, or null when there is none.</summary>
        Task<string> Get(string key);

        /// <summary>Stores the value under the key, replacing any earlier value.</summary>
        Task Set(string key, string value);
    }
}
