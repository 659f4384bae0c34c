/*
 * Header subclass whose constructor runs ApplyStyle on itself; it adds nothing else.
 */
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.Presentation
{
    public class HeaderAccounts : Header
    {
        public HeaderAccounts()
        {
            this.ApplyStyle();
        }
    }
}
