/*
 * Wraps a XAML-defined code entry, the named element oneTimePassword, and turns a complete code
 * into a command call. Value binds two-way, so a value set from inside the view is written back to
 * the bound view-model property. Every change of Value passes through ProcessValueChanged, which
 * runs OTPCompleteActionCommand once the text reaches OneTimePasswordLength characters. The other
 * properties are plain bindable values with no callbacks, left for the markup to show or invoke.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// The one-time password entry: the two header lines, the code boxes after the prefix, the
    /// error text, a link to send a new code and the continue button. Once all the digits are
    /// typed, OTPCompleteActionCommand runs with the code.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContentViewOneTimePassword : ContentView
    {
        /// <summary>
        /// The digits of a one-time password, as the gateway sends it.
        /// </summary>
        public const int OneTimePasswordLength = 6;

        /// <summary>
        /// The callback runs only when Value actually changes. With 6 digits expected, "12345" does
        /// nothing, "123456" runs the command, and a seventh character gives length 7, which does
        /// nothing. Setting the same six digits again raises no change and no second run.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(ContentViewOneTimePassword), null, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((ContentViewOneTimePassword)bindable).ProcessValueChanged((string)newValue));
        public static readonly BindableProperty PrefixProperty = BindableProperty.Create(nameof(Prefix), typeof(string), typeof(ContentViewOneTimePassword));
        public static readonly BindableProperty HeaderLine1Property = BindableProperty.Create(nameof(HeaderLine1), typeof(string), typeof(ContentViewOneTimePassword));
        public static readonly BindableProperty HeaderLine2Property = BindableProperty.Create(nameof(HeaderLine2), typeof(string), typeof(ContentViewOneTimePassword));
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(ContentViewOneTimePassword));
        /// <summary>
        /// Defaults to false, so no error state shows until a binding sets it.
        /// </summary>
        public static readonly BindableProperty IsErrorProperty = BindableProperty.Create(nameof(IsError), typeof(bool), typeof(ContentViewOneTimePassword), false);
        public static readonly BindableProperty OTPCompleteActionCommandProperty = BindableProperty.Create(nameof(OTPCompleteActionCommand), typeof(ICommand), typeof(ContentViewOneTimePassword));
        public static readonly BindableProperty ResendOTPCommandProperty = BindableProperty.Create(nameof(ResendOTPCommand), typeof(ICommand), typeof(ContentViewOneTimePassword));
        public static readonly BindableProperty ResendOTPCommandLabelProperty = BindableProperty.Create(nameof(ResendOTPCommandLabel), typeof(string), typeof(ContentViewOneTimePassword));
        /// <summary>
        /// The command and its label are exposed for the markup's button. This class never calls
        /// the command itself.
        /// </summary>
        public static readonly BindableProperty ContinueActionButtonProperty = BindableProperty.Create(nameof(ContinueActionButton), typeof(ICommand), typeof(ContentViewOneTimePassword));
        public static readonly BindableProperty ContinueActionButtontLabelProperty = BindableProperty.Create(nameof(ContinueActionButtontLabel), typeof(string), typeof(ContentViewOneTimePassword));

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public string Prefix
        {
            get => (string)GetValue(PrefixProperty);
            set => SetValue(PrefixProperty, value);
        }

        public string HeaderLine1
        {
            get => (string)GetValue(HeaderLine1Property);
            set => SetValue(HeaderLine1Property, value);
        }

        public string HeaderLine2
        {
            get => (string)GetValue(HeaderLine2Property);
            set => SetValue(HeaderLine2Property, value);
        }

        public string ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public bool IsError
        {
            get => (bool)GetValue(IsErrorProperty);
            set => SetValue(IsErrorProperty, value);
        }

        public ICommand OTPCompleteActionCommand
        {
            get => (ICommand)GetValue(OTPCompleteActionCommandProperty);
            set => SetValue(OTPCompleteActionCommandProperty, value);
        }

        public ICommand ResendOTPCommand
        {
            get => (ICommand)GetValue(ResendOTPCommandProperty);
            set => SetValue(ResendOTPCommandProperty, value);
        }

        public string ResendOTPCommandLabel
        {
            get => (string)GetValue(ResendOTPCommandLabelProperty);
            set => SetValue(ResendOTPCommandLabelProperty, value);
        }

        public ICommand ContinueActionButton
        {
            get => (ICommand)GetValue(ContinueActionButtonProperty);
            set => SetValue(ContinueActionButtonProperty, value);
        }

        public string ContinueActionButtontLabel
        {
            get => (string)GetValue(ContinueActionButtontLabelProperty);
            set => SetValue(ContinueActionButtontLabelProperty, value);
        }

        public ContentViewOneTimePassword()
        {
            // Must come first: the named element oneTimePassword only exists once the XAML has
            // been loaded.
            InitializeComponent();
            // Uses the same constant that ProcessValueChanged checks, so the number of boxes shown
            // and the length that counts as complete stay equal.
            oneTimePassword.ItemCount = OneTimePasswordLength;
        }

        /// <summary>
        /// A null Value has no length and is ignored. So is a missing command, because the
        /// null-conditional yields null, which is not true. If CanExecute returns false, nothing
        /// runs, and the code is not offered again until Value changes once more.
        /// </summary>
        private void ProcessValueChanged(string value)
        {
            if (value?.Length == OneTimePasswordLength && OTPCompleteActionCommand?.CanExecute(value) == true)
            {
                // Execute receives the same string that CanExecute accepted.
                OTPCompleteActionCommand.Execute(value);
            }
        }
    }
}
