// Stand-in for Xamarin.Forms.Maps' Distance and MapSpan: the region a map shows.
using System;

namespace Xamarin.Forms.Maps
{
    public readonly struct Distance
    {
        private Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }

        public static Distance FromMeters(double meters) => new Distance(meters);
    }

    public sealed class MapSpan
    {
        /// <summary>One degree of latitude is about 111.32 km everywhere.</summary>
        private const double MetersPerDegreeLatitude = 111320.0;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }

        public double LatitudeDegrees { get; }

        public double LongitudeDegrees { get; }

        /// <summary>
        /// The span whose edges are the radius away from the centre. A degree of longitude shrinks
        /// with the cosine of the latitude, so the span is wider in degrees away from the equator.
        /// </summary>
        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            var latitudeDegrees = 2 * radius.Meters / MetersPerDegreeLatitude;
            var longitudeDegrees = latitudeDegrees / Math.Max(Math.Cos(center.Latitude * Math.PI / 180.0), 1e-6);
            return new MapSpan(center, latitudeDegrees, Math.Min(longitudeDegrees, 360.0));
        }
    }
}
