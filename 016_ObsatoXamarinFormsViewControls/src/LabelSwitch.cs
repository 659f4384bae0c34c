/*
 * Puts a Label and a Switch side by side in a horizontal StackLayout and copies the two bindable
 * properties onto them through their property-changed callbacks.
 */
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// A text with a switch at its end. IsToggled follows the switch both ways.
    /// </summary>
    public class LabelSwitch : ContentView
    {
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(LabelSwitch), null, propertyChanged: (bindable, oldValue, newValue) => ((LabelSwitch)bindable)._label.Text = (string)newValue);

        /// <summary>
        /// The binding is two-way by default, so a bound value gets user toggles. When the switch
        /// sets IsToggled, the callback writes the same value back to the switch, and the round
        /// trip stops there.
        /// </summary>
        public static readonly BindableProperty IsToggledProperty =
            BindableProperty.Create(nameof(IsToggled), typeof(bool), typeof(LabelSwitch), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) => ((LabelSwitch)bindable)._switch.IsToggled = (bool)newValue);

        /// <summary>
        /// FillAndExpand lets the label take the spare width, which pushes the switch to the end of
        /// the row.
        /// </summary>
        private readonly Label _label = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.FillAndExpand };
        private readonly Switch _switch = new Switch { VerticalOptions = LayoutOptions.Center };

        public LabelSwitch()
        {
            _switch.Toggled += (sender, e) => IsToggled = e.Value;
            Content = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { _label, _switch }
            };
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsToggled
        {
            get => (bool)GetValue(IsToggledProperty);
            set => SetValue(IsToggledProperty, value);
        }
    }
}
