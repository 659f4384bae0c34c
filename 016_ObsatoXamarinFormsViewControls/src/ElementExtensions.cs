using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public static class ElementExtensions
    {
        /// <summary>
        /// Sets the style the application resources hold under the element's runtime type name,
        /// e.g. "HeaderAccounts" for a HeaderAccounts. With no such style, or no application, the
        /// element keeps its style.
        /// </summary>
        public static void ApplyStyle(this VisualElement element)
        {
            if (Application.Current != null &&
                Application.Current.Resources.TryGetValue(element.GetType().Name, out var style) &&
                style is Style typeStyle)
            {
                element.Style = typeStyle;
            }
        }
    }
}
