using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// Adds nothing to Label. As a separate type it can be targeted by its own implicit style.
    /// </summary>
    public class HeaderText : Label
    {
    }
}
