/*
 * HeaderText subclass whose constructor calls ApplyStyle on the new instance.
 */
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.Presentation
{
    public class HeaderAccountsText : HeaderText
    {
        public HeaderAccountsText()
        {
            this.ApplyStyle();
        }
    }
}
