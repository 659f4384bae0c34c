/*
 * A content view that acts as a tappable navigation button. Its bindable properties push values
 * directly into named XAML elements instead of being bound there. Text goes to Label.Text, and the
 * command and its parameter go to TapGestureRecognizer, so a tap anywhere on the view runs the
 * command.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public partial class ButtonNavigation : ContentView
    {
        /// <summary>
        /// Defaults to an empty string, and each change is copied into the label.
        /// </summary>
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(ButtonNavigation), string.Empty,
                BindingMode.OneWay, propertyChanged: OnTextChanged);

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ButtonNavigation buttonNavigation)
            {
                // A null value clears the label text.
                buttonNavigation.Label.Text = newValue?.ToString();
            }
        }

        /// <summary>
        /// Registration name for OnSelectCommandProperty; it matches the CLR property name, which
        /// bindings rely on.
        /// </summary>
        protected static string OnSelectCommandPropertydName = "OnSelectCommand";

        public static readonly BindableProperty OnSelectCommandProperty =
            BindableProperty.Create(OnSelectCommandPropertydName, typeof(ICommand), typeof(ButtonNavigation), null,
                BindingMode.OneWay, propertyChanged: OnCommandChanged);

        public ICommand OnSelectCommand
        {
            get => (ICommand) GetValue(OnSelectCommandProperty);
            set => SetValue(OnSelectCommandProperty, value);
        }

        /// <summary>
        /// Only an ICommand is forwarded, so setting null leaves the recognizer's previous command
        /// in place.
        /// </summary>
        private static void OnCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ButtonNavigation buttonNavigation)
            {
                if (newValue is ICommand icommand)
                    buttonNavigation.TapGestureRecognizer.Command = icommand;
            }
        }

        protected static string CommandParameterName = "CommandParameter";
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(CommandParameterName, typeof(object), typeof(ButtonNavigation), null,
                BindingMode.OneWay, propertyChanged: CommandParameterChanged);

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// A null value is not forwarded, so the recognizer keeps the last non-null parameter.
        /// </summary>
        private static void CommandParameterChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is ButtonNavigation buttonNavigation)
            {
                if (newValue != null)
                    buttonNavigation.TapGestureRecognizer.CommandParameter = newValue;
            }
        }

        /// <summary>
        /// Builds the named Label and TapGestureRecognizer that the change callbacks write to.
        /// </summary>
        public ButtonNavigation()
        {
            InitializeComponent();
        }
    }
}
