// Part of the Xamarin.Essentials replacement: the facts of the one phone the device stand-in plays.
namespace Xamarin.Essentials
{
    /// <summary>
    /// Every value is fixed here, unlike Xamarin.Essentials, which reads the phone the app runs on.
    /// </summary>
    public static class DeviceInfo
    {
        public static string Name => "Pixel 5";

        public static string Manufacturer => "Google";

        public static string Model => "Pixel 5";

        public static string VersionString => "11";

        public static DevicePlatform Platform => DevicePlatform.Android;

        public static DeviceType DeviceType => DeviceType.Physical;
    }

    public readonly struct DevicePlatform
    {
        private readonly string _name;

        private DevicePlatform(string name)
        {
            _name = name;
        }

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");

        public override string ToString() => _name;
    }

    public enum DeviceType
    {
        Unknown,
        Physical,
        Virtual
    }
}
