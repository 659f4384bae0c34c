namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// One row of a transaction detail list. The row's kind picks how the list shows it.
    /// </summary>
    public abstract class ListItemTransactionDetail
    {
    }
}
