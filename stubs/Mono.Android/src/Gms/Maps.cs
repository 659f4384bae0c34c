// Stand-in for Android.Gms.Maps and Android.Gms.Maps.Model (Xamarin.GooglePlayServices.Maps):
// Google's map view and its markers. Nothing draws; a marker keeps the options it was made from.
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Views;

namespace Android.Gms.Maps
{
    public class MapView : ViewGroup
    {
        public MapView(Context context) : base(context)
        {
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    /// <summary>An image for a marker; here the drawable resource it names.</summary>
    public class BitmapDescriptor : Java.Lang.Object
    {
        internal BitmapDescriptor(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor(resourceId);
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        public string Title { get; private set; }

        public BitmapDescriptor Icon { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }
    }

    /// <summary>A marker on the map, made from its options.</summary>
    public class Marker : Java.Lang.Object
    {
        public Marker(MarkerOptions options)
        {
            Options = options;
        }

        public MarkerOptions Options { get; }

        public bool IsInfoWindowShown { get; private set; }

        public void ShowInfoWindow()
        {
            IsInfoWindowShown = true;
        }
    }
}
