/*
 * Registers an Android renderer for the app's own SearchBar type that makes the native search
 * view's built-in search plate background transparent, once the base renderer has created the
 * control.
 */
using SearchBar = Obsato.Xamarin.Forms.View.Controls.SearchBar;
using SearchBarRenderer = Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers.SearchBarRenderer;

using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SearchBar), typeof(SearchBarRenderer))]
namespace Obsato.Xamarin.Forms.View.Controls.Android.CustomRenderers
{

    /// <summary>
    /// https://stackoverflow.com/questions/33309843/search-view-in-xamarin-forms-like-in-material-design
    /// </summary>
    public class SearchBarRenderer : global::Xamarin.Forms.Platform.Android.SearchBarRenderer
    {
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<global::Xamarin.Forms.SearchBar> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // The id is resolved by its fully qualified name in the android package, because
                // search_plate is a platform resource and not one of the app's own.
                var searchPlateId = Resources.GetIdentifier("android:id/search_plate", null, null);
                global::Android.Views.View searchPlate = Control.FindViewById(searchPlateId);
                searchPlate.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            }
        }
    }
}
