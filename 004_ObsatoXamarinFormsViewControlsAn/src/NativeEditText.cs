using Obsato.Xamarin.Forms.View.Controls.Android;

using Android.Content;

using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.Dependency(typeof(NativeEditText))]
namespace Obsato.Xamarin.Forms.View.Controls.Android
{
    /// <summary>
    /// A re-usable Entry control derived from the FormsEditText. Hooked to the DependencyService as an examle of a 
    /// further base entry element that would be privy to custom handling, e.g. Hold to Talkk functionality.
    /// </summary>
    public class NativeEditText : FormsEditText
    {
        /// <summary>
        /// Adds no behaviour beyond FormsEditText. It is registered with the DependencyService so
        /// it can be resolved through it.
        /// </summary>
        public NativeEditText(Context context) : base(context)
        {
        }

    }
}
