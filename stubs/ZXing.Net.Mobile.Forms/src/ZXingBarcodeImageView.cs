// Stand-in for ZXing.Net.Mobile.Forms' ZXingBarcodeImageView: an image of the barcode that encodes
// BarcodeValue. The barcode is encoded by the served ZXing.Net and shown as a bitmap image.
using System.IO;
using Xamarin.Forms;
using ZXing;
using ZXing.Common;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingBarcodeImageView : Image
    {
        public static readonly BindableProperty BarcodeFormatProperty =
            BindableProperty.Create(nameof(BarcodeFormat), typeof(BarcodeFormat), typeof(ZXingBarcodeImageView), BarcodeFormat.QR_CODE, propertyChanged: OnBarcodeChanged);

        public static readonly BindableProperty BarcodeValueProperty =
            BindableProperty.Create(nameof(BarcodeValue), typeof(string), typeof(ZXingBarcodeImageView), null, propertyChanged: OnBarcodeChanged);

        public static readonly BindableProperty BarcodeOptionsProperty =
            BindableProperty.Create(nameof(BarcodeOptions), typeof(EncodingOptions), typeof(ZXingBarcodeImageView), null, propertyChanged: OnBarcodeChanged);

        public BarcodeFormat BarcodeFormat
        {
            get => (BarcodeFormat)GetValue(BarcodeFormatProperty);
            set => SetValue(BarcodeFormatProperty, value);
        }

        public string BarcodeValue
        {
            get => (string)GetValue(BarcodeValueProperty);
            set => SetValue(BarcodeValueProperty, value);
        }

        /// <summary>
        /// The image's pixel size and margin. Unset: 300 x 300.
        /// </summary>
        public EncodingOptions BarcodeOptions
        {
            get => (EncodingOptions)GetValue(BarcodeOptionsProperty);
            set => SetValue(BarcodeOptionsProperty, value);
        }

        private static void OnBarcodeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ZXingBarcodeImageView)bindable).Regenerate();
        }

        /// <summary>
        /// An empty value shows no image.
        /// </summary>
        private void Regenerate()
        {
            if (string.IsNullOrEmpty(BarcodeValue))
            {
                Source = null;
                return;
            }

            var writer = new BarcodeWriterPixelData
            {
                Format = BarcodeFormat,
                Options = BarcodeOptions ?? new EncodingOptions { Width = 300, Height = 300 }
            };
            // Here the view builds a BMP and sets Source itself; in ZXing.Net.Mobile.Forms the
            // shared view sets no Source and a platform renderer draws the barcode into the native
            // image.
            var bitmap = ToBitmap(writer.Write(BarcodeValue));
            Source = ImageSource.FromStream(() => new MemoryStream(bitmap));
        }

        /// <summary>
        /// A 32-bit top-down BMP of the encoder's BGRA pixels.
        /// </summary>
        private static byte[] ToBitmap(ZXing.Rendering.PixelData pixelData)
        {
            const int headerSize = 54;
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write((byte)'B');
            writer.Write((byte)'M');
            writer.Write(headerSize + pixelData.Pixels.Length);
            writer.Write(0);
            writer.Write(headerSize);
            writer.Write(40);
            writer.Write(pixelData.Width);
            writer.Write(-pixelData.Height);
            writer.Write((short)1);
            writer.Write((short)32);
            writer.Write(0);
            writer.Write(pixelData.Pixels.Length);
            writer.Write(2835);
            writer.Write(2835);
            writer.Write(0);
            writer.Write(0);
            writer.Write(pixelData.Pixels);
            writer.Flush();
            return stream.ToArray();
        }
    }
}
