using Obsato.Xamarin.Forms.View.Controls;
using Obsato.Xamarin.Forms.View.Controls.Android;

using Android.Content;
using Android.Graphics;
using Android.Text;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Obsato.Xamarin.Forms.View.Controls.FormInputEntry), typeof(FormInputEntryRenderer))]
namespace Obsato.Xamarin.Forms.View.Controls.Android
{
    /// <summary>
    /// This Entry Renderer sets a consistent Andriod style for the FormInputEntry
    /// and Numeric Keyboard handling.
    /// </summary>
    public class FormInputEntryRenderer : EntryRenderer
    {
        public FormInputEntryRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Sets the decimal number input type for numeric entries and clears the background.
        /// </summary>
        /// <param name="e">The ElementChangedEventArgs.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // Password entries keep their own input type, because assigning a number class
                // here would replace the password flags and unmask the text.
                if (Element.IsPassword == false)
                {
                    // The decimal flag lets numeric entries accept fractions such as 3.5, not only
                    // whole digits.
                    if (Element.Keyboard == Keyboard.Numeric)
                        ((global::Android.Widget.TextView)Control).InputType = InputTypes.ClassNumber | InputTypes.NumberFlagDecimal;
                }

                // Alpha 0 makes the background fully transparent, which removes the native
                // underline so the Forms styling shows.
                Control.SetBackgroundColor(global::Android.Graphics.Color.Argb(0, 0, 0, 0));
            }
        }
    }
}
