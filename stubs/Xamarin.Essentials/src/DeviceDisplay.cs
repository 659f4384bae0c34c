// Part of the Xamarin.Essentials replacement: the screen of the phone the device stand-in plays.
namespace Xamarin.Essentials
{
    public static class DeviceDisplay
    {
        /// <summary>
        /// A 1080 x 2340 pixel portrait screen at density 2.75, so 393 x 851 device-independent units.
        /// </summary>
        public static DisplayInfo MainDisplayInfo => new DisplayInfo(1080, 2340, 2.75);
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        /// <summary>In pixels.</summary>
        public double Width { get; }

        /// <summary>In pixels.</summary>
        public double Height { get; }

        /// <summary>Pixels per device-independent unit.</summary>
        public double Density { get; }
    }
}
