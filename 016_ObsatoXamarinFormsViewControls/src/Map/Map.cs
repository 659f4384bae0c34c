using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Obsato.Xamarin.Forms.View.Controls.Map
{
    /// <summary>
    /// A map that can be centred from a bound position or from code, draws its pins with the
    /// PinIcon image, and asks its renderer to open a pin's info window through MapPinSelected.
    /// </summary>
    public class Map : global::Xamarin.Forms.Maps.Map
    {
        /// <summary>
        /// The radius shown around a bound centre position.
        /// </summary>
        private const double CenterPositionRadiusInMeters = 20000;

        public static readonly BindableProperty CenterPositionProperty =
            BindableProperty.Create(nameof(CenterPosition), typeof(Position), typeof(Map), default(Position), propertyChanged: OnCenterPositionChanged);

        public static readonly BindableProperty PinIconProperty =
            BindableProperty.Create(nameof(PinIcon), typeof(string), typeof(Map), null);

        public Position CenterPosition
        {
            get => (Position)GetValue(CenterPositionProperty);
            set => SetValue(CenterPositionProperty, value);
        }

        /// <summary>
        /// The name of the image drawn for each pin; empty keeps the platform's marker.
        /// </summary>
        public string PinIcon
        {
            get => (string)GetValue(PinIconProperty);
            set => SetValue(PinIconProperty, value);
        }

        /// <summary>
        /// Raised with the position of the pin to select; the renderer opens that pin's info window.
        /// </summary>
        public event EventHandler<Position> MapPinSelected;

        public void CenterMap(double latitude, double longitude, double radiusInMeters)
        {
            MoveToRegion(MapSpan.FromCenterAndRadius(new Position(latitude, longitude), Distance.FromMeters(radiusInMeters)));
        }

        public void SelectPin(double latitude, double longitude)
        {
            MapPinSelected?.Invoke(this, new Position(latitude, longitude));
        }

        private static void OnCenterPositionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var position = (Position)newValue;
            ((Map)bindable).CenterMap(position.Latitude, position.Longitude, CenterPositionRadiusInMeters);
        }
    }
}
