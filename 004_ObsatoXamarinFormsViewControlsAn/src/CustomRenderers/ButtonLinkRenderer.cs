/*
 * Registers an Android renderer for ButtonLink whose only change is turning off the native
 * button's all-caps text, so labels show with their own casing.
 */
using Obsato.Xamarin.Forms.View.Controls;
using Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers;

using Android.Content;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(ButtonLink), typeof(ButtonLinkRenderer))]
namespace Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers
{
    public class ButtonLinkRenderer : ButtonRenderer
    {
        public ButtonLinkRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);
            // Skipped when no native button exists yet.
            if (Control != null)
            {
                Control.SetAllCaps(false);
            }
        }
    }
}
