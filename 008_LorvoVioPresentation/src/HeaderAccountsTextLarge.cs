/*
 * HeaderTextLarge subclass whose constructor calls ApplyStyle on itself; it adds no other members.
 */
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.Presentation
{
    public class HeaderAccountsTextLarge : HeaderTextLarge
    {
        public HeaderAccountsTextLarge()
        {
            this.ApplyStyle();
        }
    }
}
