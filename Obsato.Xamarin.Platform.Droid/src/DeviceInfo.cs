using Android.App;
using Android.Provider;

namespace Obsato.Xamarin.Platform.Droid
{
    /// <summary>
    /// The Android device's facts: Xamarin.Essentials' device info, the Android ID as the hardware
    /// identifier, and the proxy of the device's network settings.
    /// </summary>
    public class DeviceInfo : IDeviceInfo
    {
        public string OperatingSystem => global::Xamarin.Essentials.DeviceInfo.Platform.ToString();

        public string OperatingSystemVersion => global::Xamarin.Essentials.DeviceInfo.VersionString;

        public string Manufacturer => global::Xamarin.Essentials.DeviceInfo.Manufacturer;

        public string ProxyHost => Java.Lang.JavaSystem.GetProperty("http.proxyHost");

        public string ProxyPort => Java.Lang.JavaSystem.GetProperty("http.proxyPort");

        public string HardwareDeviceId => Settings.Secure.GetString(Application.Context.ContentResolver, Settings.Secure.AndroidId);

        public bool IsEmulator => global::Xamarin.Essentials.DeviceInfo.DeviceType == global::Xamarin.Essentials.DeviceType.Virtual;
    }
}
