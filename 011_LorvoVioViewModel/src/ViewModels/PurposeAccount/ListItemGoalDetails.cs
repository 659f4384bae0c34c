using LorvoVio.Presentation.ListTransactionDetails;

namespace LorvoVio.ViewModel.ViewModels.PurposeAccount
{
    /// <summary>
    /// One labelled row of a goal; the flag marks a detail row (debit account, frequency, debit
    /// day…) rather than a summary row (name, amount, date), and the goal lists pick the row's
    /// layout by it.
    /// </summary>
    public class ListItemGoalDetails : ListItemTransactionDetailItem
    {
        public bool IsDetail { get; }

        public ListItemGoalDetails(string label, string value, bool isDetail) : base(label, value)
        {
            IsDetail = isDetail;
        }
    }
}
