// Stand-in for Xamarin.Forms.Maps' Position: a point on the earth in degrees.
using System;

namespace Xamarin.Forms.Maps
{
    public readonly struct Position : IEquatable<Position>
    {
        /// <summary>
        /// The latitude is held within -90..90 and the longitude within -180..180, so 190 east is
        /// stored as 170 west.
        /// </summary>
        public Position(double latitude, double longitude)
        {
            Latitude = Math.Min(Math.Max(latitude, -90.0), 90.0);
            Longitude = longitude - 360.0 * Math.Floor((longitude + 180.0) / 360.0);
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public bool Equals(Position other) => Latitude == other.Latitude && Longitude == other.Longitude;

        public override bool Equals(object obj) => obj is Position other && Equals(other);

        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);

        public static bool operator ==(Position left, Position right) => left.Equals(right);

        public static bool operator !=(Position left, Position right) => !left.Equals(right);
    }
}
