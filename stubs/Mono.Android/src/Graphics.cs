// Stand-in for Android.Graphics (colours) and Android.Graphics.Drawables.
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
}

namespace Android.Graphics.Drawables
{
    /// <summary>Something that can be drawn: a colour, a bitmap, a shape.</summary>
    public abstract class Drawable : Java.Lang.Object
    {
    }
}
