// Part of the Xamarin.Essentials replacement: the settings of the phone that the device stand-in
// plays. Each is an environment variable, read on every use, so that tests and the device can set
// them before (or between) the calls that need them.
using System;
using System.Globalization;
using System.IO;

namespace Xamarin.Essentials
{
    internal static class DeviceSettings
    {
        /// <summary>The app's private data folder. Unset: LorvoVio under the user's local data.</summary>
        internal const string DataFolderVariable = "LORVOVIO_DEVICE_DATA";

        /// <summary>"latitude,longitude" of the phone, or "denied" when location is refused. Unset: Nairobi.</summary>
        internal const string LocationVariable = "LORVOVIO_DEVICE_LOCATION";

        /// <summary>The file the user picks in the file picker. Unset: the user cancels.</summary>
        internal const string PickedFileVariable = "LORVOVIO_DEVICE_PICK_FILE";

        /// <summary>The photo the camera takes. Unset: the phone has no camera.</summary>
        internal const string CameraPhotoVariable = "LORVOVIO_DEVICE_CAMERA_FILE";

        /// <summary>The phone's contacts, "name=number" pairs separated by ";". Unset: none.</summary>
        internal const string ContactsVariable = "LORVOVIO_DEVICE_CONTACTS";

        private const double DefaultLatitude = -1.2864;
        private const double DefaultLongitude = 36.8172;

        internal static string DataFolder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable(DataFolderVariable);
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "LorvoVio");
                }

                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        /// <summary>
        /// Null when the phone refuses location access.
        /// </summary>
        internal static Location Location
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(LocationVariable);
                if (string.IsNullOrEmpty(value))
                {
                    return new Location(DefaultLatitude, DefaultLongitude);
                }

                if (value.Trim().Equals("denied", StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }

                var parts = value.Split(',');
                return new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
            }
        }

        internal static string PickedFile => Environment.GetEnvironmentVariable(PickedFileVariable);

        internal static string CameraPhoto => Environment.GetEnvironmentVariable(CameraPhotoVariable);

        internal static string Contacts => Environment.GetEnvironmentVariable(ContactsVariable);
    }
}
