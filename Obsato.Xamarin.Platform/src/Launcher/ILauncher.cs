using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform.Launcher
{
    /// <summary>
    /// Opens a file in the app the device uses for its type.
    /// </summary>
    public interface ILauncher
    {
        /// <summary>Opens the file, showing title to the user.</summary>
        Task OpenFileAsync(string title, string filePath);
    }
}
