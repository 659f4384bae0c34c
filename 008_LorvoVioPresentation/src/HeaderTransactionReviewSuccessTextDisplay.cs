/*
 * A second HeaderTextDisplay subclass, distinct from HeaderAccountsTextDisplay, whose constructor
 * runs ApplyStyle on itself.
 */
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.Presentation
{
    public class HeaderTransactionReviewSuccessTextDisplay : HeaderTextDisplay
    {
        public HeaderTransactionReviewSuccessTextDisplay()
        {
            this.ApplyStyle();
        }
    }
}
