// Stand-in for Xamarin.Forms.Maps' Pin: a marked place on a map, whose info window the user taps.
using System;

namespace Xamarin.Forms.Maps
{
    public class Pin : Element
    {
        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(Position), typeof(Pin), default(Position));

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(nameof(Label), typeof(string), typeof(Pin), default(string));

        public Position Position
        {
            get => (Position)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public event EventHandler<PinClickedEventArgs> InfoWindowClicked;

        /// <summary>
        /// Called by the host when the user taps the pin's info window.
        /// </summary>
        public void SendInfoWindowClick()
        {
            InfoWindowClicked?.Invoke(this, new PinClickedEventArgs());
        }
    }

    public class PinClickedEventArgs : EventArgs
    {
    }
}
