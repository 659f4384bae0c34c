using System.Threading.Tasks;

namespace Obsato.Xamarin.Platform.MediaPicker
{
    /// <summary>
    /// Takes a photo with the device's camera.
    /// </summary>
    public interface IMediaPicker
    {
        /// <summary>True when the device has a camera the app may use.</summary>
        bool IsCaptureSupported { get; }

        /// <summary>The photo taken, or null when the user cancelled.</summary>
        Task<FileResult> CapturePhotoAsync();
    }
}
