namespace LorvoVio.Presentation.ContentViewTransactionReview
{
    /// <summary>
    /// Who the money goes to, as the review and success screens show it: a caption, the name, up
    /// to four lines of details and an icon. Lines left null are not shown.
    /// </summary>
    public class TransactionDetailRecipient
    {
        public string Label { get; set; }

        public string Description { get; set; }

        public string DetailsLine1 { get; set; }

        public string DetailsLine2 { get; set; }

        public string DetailsLine3 { get; set; }

        public string DetailsLine4 { get; set; }

        public string Icon { get; set; }
    }
}
