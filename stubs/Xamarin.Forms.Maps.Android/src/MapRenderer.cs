// Stand-in for Xamarin.Forms.Maps.Android.MapRenderer: shows a Forms map in Google's map view,
// each pin as a marker made from the options CreateMarker returns.
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms.Maps.Android
{
    public class MapRenderer : ViewRenderer<Map, MapView>
    {
        private readonly Dictionary<Pin, Marker> _markers = new Dictionary<Pin, Marker>();

        public MapRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);
            _markers.Clear();
            if (e.NewElement != null && Control == null)
            {
                SetNativeControl(new MapView(Context));
            }
        }

        /// <summary>The options of the pin's marker: its position and label.</summary>
        protected virtual MarkerOptions CreateMarker(Pin pin)
        {
            return new MarkerOptions()
                .SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude))
                .SetTitle(pin.Label);
        }

        /// <summary>The pin's marker, made on first request.</summary>
        protected Marker GetMarkerForPin(Pin pin)
        {
            if (!_markers.TryGetValue(pin, out var marker))
            {
                marker = new Marker(CreateMarker(pin));
                _markers[pin] = marker;
            }
            return marker;
        }
    }
}
