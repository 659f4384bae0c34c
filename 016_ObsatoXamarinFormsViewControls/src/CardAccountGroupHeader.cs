/*
 * A Label that runs ApplyStyle on itself once it is constructed.
 */
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls
{
    public class CardAccountGroupHeader : Label
    {
        public CardAccountGroupHeader()
        {
            this.ApplyStyle();
        }
    }
}
