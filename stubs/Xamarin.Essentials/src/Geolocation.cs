// Part of the Xamarin.Essentials replacement: the phone's location, taken from the device's
// settings (LORVOVIO_DEVICE_LOCATION).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Geolocation
    {
        /// <summary>
        /// Throws PermissionException when the phone refuses location access.
        /// </summary>
        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken)
        {
            cancelToken.ThrowIfCancellationRequested();
            // The request's accuracy is ignored here, unlike Xamarin.Essentials, which asks the
            // phone's location provider for a fix at that accuracy.
            var location = DeviceSettings.Location;
            if (location == null)
            {
                throw new PermissionException("Location permission was not granted.");
            }

            return Task.FromResult(location);
        }
    }

    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
            DesiredAccuracy = accuracy;
        }

        public GeolocationAccuracy DesiredAccuracy { get; set; }
    }

    public enum GeolocationAccuracy
    {
        Default,
        Lowest,
        Low,
        Medium,
        High,
        Best
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message)
        {
        }
    }
}
