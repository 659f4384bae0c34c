// Part of the Xamarin.Essentials replacement: the phone's file picker and camera. The user's
// choice comes from the device's settings (LORVOVIO_DEVICE_PICK_FILE, LORVOVIO_DEVICE_CAMERA_FILE).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FilePicker
    {
        /// <summary>
        /// Null when the user cancels, i.e. when the device names no file to pick.
        /// </summary>
        public static Task<FileResult> PickAsync()
        {
            var path = DeviceSettings.PickedFile;
            return Task.FromResult(string.IsNullOrEmpty(path) ? null : new FileResult(path));
        }
    }

    public static class MediaPicker
    {
        /// <summary>
        /// The phone has a camera only when the device names the photo it takes.
        /// </summary>
        public static bool IsCaptureSupported => !string.IsNullOrEmpty(DeviceSettings.CameraPhoto);

        public static Task<FileResult> CapturePhotoAsync()
        {
            var path = DeviceSettings.CameraPhoto;
            if (string.IsNullOrEmpty(path))
            {
                throw new FeatureNotSupportedException("The device has no camera.");
            }

            return Task.FromResult(new FileResult(path));
        }
    }

    public class FeatureNotSupportedException : System.NotSupportedException
    {
        public FeatureNotSupportedException(string message) : base(message)
        {
        }
    }
}
