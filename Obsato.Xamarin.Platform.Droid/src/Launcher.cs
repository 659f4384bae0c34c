/*
 * Opens a file at a given path with the device's apps through Xamarin.Essentials' launcher, under
 * the given title.
 */
using System.Threading.Tasks;
using Obsato.Xamarin.Platform.Launcher;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// Opens files with Xamarin.Essentials' launcher.
    /// </summary>
    public class Launcher : ILauncher
    {
        public Task OpenFileAsync(string title, string filePath)
        {
            // The path is wrapped as a read-only file, and Essentials' task is returned as is.
            return global::Xamarin.Essentials.Launcher.OpenAsync(
                new global::Xamarin.Essentials.OpenFileRequest(title, new global::Xamarin.Essentials.ReadOnlyFile(filePath)));
        }
    }
}
