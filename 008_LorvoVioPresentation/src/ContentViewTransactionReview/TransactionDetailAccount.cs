namespace LorvoVio.Presentation.ContentViewTransactionReview
{
    /// <summary>
    /// The account the money comes from: a caption, the account and one line of details.
    /// </summary>
    public class TransactionDetailAccount
    {
        public string Label { get; set; }

        public string Account { get; set; }

        public string DetailsLine1 { get; set; }
    }
}
