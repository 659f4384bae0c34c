using Xamarin.Forms;

namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// The details and approval plan of a transaction waiting for authorisation, each value at
    /// the start of its column, beside its label.
    /// </summary>
    public class TransactionAuthorisationDetailList : ListTransactionDetails
    {
        protected override LayoutOptions ValueHorizontalOptions => LayoutOptions.Start;
    }
}
