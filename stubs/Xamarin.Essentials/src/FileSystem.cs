// Part of the Xamarin.Essentials replacement: the app's folders on the device, inside the data
// folder that the device's settings name.
using System.IO;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        /// <summary>
        /// The app's private data folder; preferences and secure storage live in it.
        /// </summary>
        public static string AppDataDirectory => DeviceSettings.DataFolder;

        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(DeviceSettings.DataFolder, "cache")).FullName;
    }
}
