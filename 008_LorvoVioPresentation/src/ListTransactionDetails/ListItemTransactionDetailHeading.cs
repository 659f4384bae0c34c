namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// A heading over the rows that follow it.
    /// </summary>
    public class ListItemTransactionDetailHeading : ListItemTransactionDetail
    {
        public string Label { get; }

        public ListItemTransactionDetailHeading(string label)
        {
            Label = label;
        }
    }
}
