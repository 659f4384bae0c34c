using Xamarin.Forms;

namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// The details of a transaction: each value at the start of its column, beside its label.
    /// </summary>
    public class TransactionListTransactionDetails : ListTransactionDetails
    {
        protected override LayoutOptions ValueHorizontalOptions => LayoutOptions.Start;
    }
}
