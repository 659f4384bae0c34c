namespace Obsato.Xamarin.Platform
{
    /// <summary>
    /// Facts about the device the app runs on. The gateway client sends them with every request,
    /// and the model derives the install identifier from them.
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>The operating system name, e.g. Android.</summary>
        string OperatingSystem { get; }

        /// <summary>The operating system version, e.g. 11.</summary>
        string OperatingSystemVersion { get; }

        /// <summary>The maker of the device.</summary>
        string Manufacturer { get; }

        /// <summary>The host of the proxy the device is set to use, or null for none.</summary>
        string ProxyHost { get; }

        /// <summary>The port of the proxy the device is set to use, or null for none.</summary>
        string ProxyPort { get; }

        /// <summary>An identifier of the device hardware; it is hashed, never sent as it is.</summary>
        string HardwareDeviceId { get; }

        /// <summary>True on an emulator, where the hardware identifier is not to be trusted.</summary>
        bool IsEmulator { get; }
    }
}
