/*
 * HeaderTextDisplay subclass whose constructor calls ApplyStyle on itself; it adds no members.
 */
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.Presentation
{
    public class HeaderAccountsTextDisplay : HeaderTextDisplay
    {
        public HeaderAccountsTextDisplay()
        {
            this.ApplyStyle();
        }
    }
}
