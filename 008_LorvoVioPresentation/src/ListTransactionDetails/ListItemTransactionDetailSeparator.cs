namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// A line between two parts of the list.
    /// </summary>
    public class ListItemTransactionDetailSeparator : ListItemTransactionDetail
    {
    }
}
