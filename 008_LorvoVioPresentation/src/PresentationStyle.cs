using Xamarin.Forms;

namespace LorvoVio.Presentation
{
    /// <summary>
    /// Attached properties that mark a layout inside a page: the page it belongs to and the
    /// portion of the screen it takes ("Full" for the whole width).
    /// </summary>
    public static class PresentationStyle
    {
        public static readonly BindableProperty PageIdProperty =
            BindableProperty.CreateAttached("PageId", typeof(string), typeof(PresentationStyle), null);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.CreateAttached("Position", typeof(string), typeof(PresentationStyle), null);

        public static string GetPageId(BindableObject view) => (string)view.GetValue(PageIdProperty);

        public static void SetPageId(BindableObject view, string value) => view.SetValue(PageIdProperty, value);

        public static string GetPosition(BindableObject view) => (string)view.GetValue(PositionProperty);

        public static void SetPosition(BindableObject view, string value) => view.SetValue(PositionProperty, value);
    }
}
