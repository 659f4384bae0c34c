using LorvoVio.Model.TransactionHistory;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Passes parameters to the TransactionHistoryDetails page
    /// </summary>
    public class ParameterTransactionDetails
    {
        /// <summary>
        /// Gets or sets the selected transaction type.
        /// </summary>
        /// <value>The selected transaction type.</value>
        public ListItem SelectedTransactionType { get; set; }

        /// <summary>
        /// This is set once through the constructor and cannot be replaced afterwards.
        /// </summary>
        public TransactionDetails TransactionDetails { get; }

        /// <summary>
        /// The details are stored as given, with no null check.
        /// </summary>
        public ParameterTransactionDetails(TransactionDetails transactionDetails)
        {
            TransactionDetails = transactionDetails;
        }
    }
}
