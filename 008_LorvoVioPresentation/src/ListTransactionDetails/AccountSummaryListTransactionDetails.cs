namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// The details of an account on its summary screen: each value at the end of its row.
    /// </summary>
    public class AccountSummaryListTransactionDetails : ListTransactionDetails
    {
    }
}
