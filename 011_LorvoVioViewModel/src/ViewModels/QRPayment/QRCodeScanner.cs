using System.IO;
using System.Threading.Tasks;
using MvvmCross;
using Obsato.Xamarin.Platform;
using Obsato.Xamarin.Platform.MediaPicker;
using SkiaSharp;
using ZXing;
using ZXing.Common;

namespace LorvoVio.ViewModel.ViewModels.QRPayment
{
    /// <summary>
    /// Scans a QR code: the phone's camera takes a photo and ZXing reads the code in it.
    /// </summary>
    public static class QRCodeScanner
    {
        /// <summary>
        /// The text of the QR code in the photo, or null, after telling the user why, when the
        /// phone has no camera or the photo holds no QR code; null too when no photo is taken.
        /// </summary>
        public static async Task<string> ScanAsync()
        {
            var camera = Mvx.IoCProvider.Resolve<IMediaPicker>();
            if (!camera.IsCaptureSupported)
            {
                await Alert(Resources.CameraUnavailableMessage);
                return null;
            }

            var photo = await camera.CapturePhotoAsync();
            if (photo == null)
            {
                return null;
            }

            string text;
            using (photo.FileStream)
            {
                text = Read(photo.FileStream);
            }

            if (text == null)
            {
                await Alert(Resources.NoQRCodeMessage);
            }

            return text;
        }

        /// <summary>
        /// The text of the QR code in the image, or null when there is none.
        /// </summary>
        public static string Read(Stream image)
        {
            using (var bitmap = SKBitmap.Decode(image))
            {
                if (bitmap == null)
                {
                    return null;
                }

                using (var pixels = bitmap.Copy(SKColorType.Bgra8888))
                {
                    var source = new RGBLuminanceSource(pixels.Bytes, pixels.Width, pixels.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
                    var reader = new BarcodeReaderGeneric { Options = new DecodingOptions { PossibleFormats = new[] { BarcodeFormat.QR_CODE }, TryHarder = true } };
                    return reader.Decode(source)?.Text;
                }
            }
        }

        private static Task<bool> Alert(string message)
        {
            return Mvx.IoCProvider.Resolve<IAlert>().Show(Resources.ScanAlertTitle, message, Resources.AlertOkButtonText);
        }
    }
}
