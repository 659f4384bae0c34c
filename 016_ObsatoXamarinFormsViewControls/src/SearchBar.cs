namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// Adds nothing to the Xamarin.Forms SearchBar. As a separate type it can be targeted by its own
    /// implicit style and renderer.
    /// </summary>
    public class SearchBar : global::Xamarin.Forms.SearchBar
    {
    }
}
