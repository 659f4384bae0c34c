using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// The runtime permissions the pages ask for before they use the phone.
    /// </summary>
    public static class Permissions
    {
        /// <summary>
        /// Asks to write to the phone's storage; true when granted.
        /// </summary>
        public static async Task<bool> RequestStoragePermissions()
        {
            return await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageWrite>() == PermissionStatus.Granted;
        }
    }
}
