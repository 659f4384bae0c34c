// Stand-in for Android.Graphics (colours, bitmaps and the canvas that draws into them) and
// Android.Graphics.Drawables. A bitmap's pixels and its encoding are the served SkiaSharp's.
using System.IO;
using SkiaSharp;

namespace Android.Graphics
{
    public readonly struct Color
    {
        private Color(int a, int r, int g, int b)
        {
            A = (byte)a;
            R = (byte)r;
            G = (byte)g;
            B = (byte)b;
        }

        public byte A { get; }

        public byte R { get; }

        public byte G { get; }

        public byte B { get; }

        public static Color Transparent => new Color(0, 0, 0, 0);

        public static Color Argb(int a, int r, int g, int b) => new Color(a, r, g, b);
    }

    /// <summary>An image in memory.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        private readonly SKBitmap _pixels;

        private Bitmap(SKBitmap pixels)
        {
            _pixels = pixels;
        }

        /// <summary>A new bitmap of the size in pixels, all transparent, as on Android.</summary>
        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            var pixels = new SKBitmap(width, height, config.ColorType, SKAlphaType.Premul);
            pixels.Erase(SKColors.Transparent);
            return new Bitmap(pixels);
        }

        /// <summary>Writes the image to the stream in the format; false when it cannot be encoded.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            return _pixels.Encode(stream, format.Format, quality);
        }

        protected override void Dispose(bool disposing)
        {
            _pixels.Dispose();
        }

        /// <summary>How a bitmap keeps its pixels.</summary>
        public sealed class Config : Java.Lang.Object
        {
            public static readonly Config Argb8888 = new Config(SKColorType.Rgba8888);

            private Config(SKColorType colorType)
            {
                ColorType = colorType;
            }

            internal SKColorType ColorType { get; }
        }

        /// <summary>An image file format a bitmap is compressed to.</summary>
        public sealed class CompressFormat : Java.Lang.Object
        {
            public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);

            private CompressFormat(SKEncodedImageFormat format)
            {
                Format = format;
            }

            internal SKEncodedImageFormat Format { get; }
        }
    }

    /// <summary>Draws into a bitmap; here nothing draws, so the bitmap keeps its pixels.</summary>
    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>Something that can be drawn: a colour, a bitmap, a shape.</summary>
    public abstract class Drawable : Java.Lang.Object
    {
    }
}
