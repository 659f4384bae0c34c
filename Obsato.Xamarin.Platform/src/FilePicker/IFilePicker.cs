using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform.FilePicker
{
    /// <summary>
    /// Lets the user pick a file from the device.
    /// </summary>
    public interface IFilePicker
    {
        /// <summary>The file picked, or null when the user cancelled.</summary>
        Task<FileResult> PickAsync();
    }
}
