namespace LorvoVio.Presentation.ListTransactionDetails
{
    /// <summary>
    /// A label with its value, e.g. "Reference" and "Rent". The value may be null for a row that
    /// is only a note.
    /// </summary>
    public class ListItemTransactionDetailItem : ListItemTransactionDetail
    {
        public string Label { get; }

        public string Value { get; }

        public ListItemTransactionDetailItem(string label, string value)
        {
            Label = label;
            Value = value;
        }
    }
}
