using System.Linq;

using Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers;
using Obsato.Xamarin.Forms.View.Controls.Map;

using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;

using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Obsato.Xamarin.Forms.View.Controls.Map.Map), typeof(CustomMapRenderer))]
namespace Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers
{
    public class CustomMapRenderer : MapRenderer
    {
        protected Obsato.Xamarin.Forms.View.Controls.Map.Map CustomMap { get; set; }

        public CustomMapRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Keeps the custom map and subscribes to its pin selection.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.Maps.Map> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Only the library's own Map type is stored and subscribed to. A plain Forms map
                // leaves CustomMap unset.
                if (e.NewElement is Obsato.Xamarin.Forms.View.Controls.Map.Map formsMap)
                {
                    CustomMap = formsMap;
                    ((Obsato.Xamarin.Forms.View.Controls.Map.Map)Element).MapPinSelected += OnMapPinSelected;
                }
            }
        }

        /// <summary>
        /// Called when a native pin is being created for the renderer object.
        /// Uses the drawable named by <seealso cref="CustomMap.PinIcon"/> for the pin icon.
        /// </summary>
        /// <param name="pin">The pin that is attempting to be created.</param>
        /// <returns>The <seealso cref="MarkerOptions"/> for the map.</returns>
        protected override MarkerOptions CreateMarker(global::Xamarin.Forms.Maps.Pin pin)
        {
            MarkerOptions marker = base.CreateMarker(pin);

            // Reads CustomMap, so it depends on OnElementChanged having stored the custom map
            // first. An empty or whitespace icon name keeps the default marker.
            if (!string.IsNullOrWhiteSpace(CustomMap.PinIcon))
            {
                try
                {
                    // GetIdentifier returns 0 when no drawable has that name. Any failure while
                    // setting the icon is swallowed and the default marker is kept.
                    int imageId = Resources.GetIdentifier(CustomMap.PinIcon, "drawable", Context.PackageName);
                    if (imageId != 0)
                    {
                        marker.SetIcon(BitmapDescriptorFactory.FromResource(imageId));
                    }
                }
                catch
                {

                }
            }

            return marker;
        }

        private void OnMapPinSelected(object sender, Position position)
        {
            // Finding the corresponding pin from the list of pins by comparing position.
            // This is a constraint that comes from Forms.Maps, which does not make use of ids to address a pin.
            global::Xamarin.Forms.Maps.Pin pin = ((Obsato.Xamarin.Forms.View.Controls.Map.Map)Element).Pins.FirstOrDefault(
                x => x.Position.Latitude == position.Latitude && x.Position.Longitude == position.Longitude);

            // Coordinates are compared exactly, so the first pin with identical latitude and
            // longitude wins. If nothing matches, the selection is ignored.
            if (pin != null)
            {
                // GetMarkerForPin comes from the base MapRenderer.
                Marker marker = GetMarkerForPin(pin);
                marker.ShowInfoWindow();
            }
        }
    }
}
