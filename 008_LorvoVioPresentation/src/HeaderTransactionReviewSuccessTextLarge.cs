/*
 * HeaderTextLarge subclass whose only behaviour is calling ApplyStyle on itself in its
 * constructor.
 */
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.Presentation
{
    public class HeaderTransactionReviewSuccessTextLarge : HeaderTextLarge
    {
        public HeaderTransactionReviewSuccessTextLarge()
        {
            this.ApplyStyle();
        }
    }
}
