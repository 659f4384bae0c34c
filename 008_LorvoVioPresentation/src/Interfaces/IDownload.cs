using System.Threading.Tasks;

namespace LorvoVio.Presentation.Interfaces
{
    /// <summary>
    /// Saves an image to the device's pictures; the platform supplies it through DependencyService.
    /// </summary>
    public interface IDownload
    {
        /// <summary>True when the image was saved.</summary>
        Task<bool> DownloadImageFromByte(byte[] bytes, string fileName);
    }
}
