namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// Adds nothing to the Xamarin.Forms ScrollView. As a separate type it can be targeted by its own
    /// implicit style and renderer.
    /// </summary>
    public class ScrollView : global::Xamarin.Forms.ScrollView
    {
    }
}
