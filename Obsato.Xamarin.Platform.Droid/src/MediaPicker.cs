/*
 * Takes a photo with the device's camera through Xamarin.Essentials and turns it into the shared
 * FileResult with the file picker's conversion.
 */
using System.Threading.Tasks;
using Obsato.Xamarin.Platform.MediaPicker;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// Takes a photo with Xamarin.Essentials' media picker.
    /// </summary>
    public class MediaPicker : IMediaPicker
    {
        public bool IsCaptureSupported => global::Xamarin.Essentials.MediaPicker.IsCaptureSupported;

        public async Task<FileResult> CapturePhotoAsync()
        {
            // A null capture result stays null through ToFileResult.
            return await FilePicker.ToFileResult(await global::Xamarin.Essentials.MediaPicker.CapturePhotoAsync());
        }
    }
}
