using System.Threading.Tasks;
using LorvoVio.Model.TransactionHistory;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Transactions;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Class CommandTransactionDetail.
    /// Implements the <see cref="LorvoVio.Presentation.Executables.CommandBaseActivityIndicatorAsync" />
    /// </summary>
    /// <seealso cref="LorvoVio.Presentation.Executables.CommandBaseActivityIndicatorAsync" />
    public class CommandTransactionDetail : CommandBaseActivityIndicatorAsync
    {
        #region Class Fields

        /// <summary>
        /// The transaction type visa pay
        /// </summary>
        private const string _transactionTypeVisaPay = "visapay";

        /// <summary>
        /// The navigation view service
        /// </summary>
        private readonly IMvxNavigationService _navigationViewService;

        /// <summary>
        /// The transaction history view model
        /// </summary>
        private readonly TransactionHistoryViewModel _viewModel;

        #endregion Class Fields

        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="CommandTransactionDetail" /> class.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="navigationViewService">The navigation view service.</param>
        /// <param name="viewModel">The transaction history view model.</param>
        public CommandTransactionDetail(string label, IMvxNavigationService navigationViewService, TransactionHistoryViewModel viewModel)
            : base(label)
        {
            _navigationViewService = navigationViewService;
            _viewModel = viewModel;
        }

        #endregion

        /// <summary>
        /// Executes the implementation asynchronously.
        /// This method will be called by asynchronous Execute methods. It should not be called directly, use the Execute methods instead. <para />
        /// This method will run on a background thread by default.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>Task.</returns>
        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A new gateway is made on each run, so no state carries over from an earlier detail
            // lookup.
            var gateway = new LorvoVio.Model.TransactionHistory.TransactionHistory();
            // The parameter must be a ListItemTransaction whose Tag holds a Transaction; anything
            // else makes transaction null and the next line throws.
            var transaction = (parameter as ListItemTransaction).Tag as Transaction;
            TransactionDetails transactionDetails;

            // Visa pay entries are matched case-insensitively on a substring of their own type,
            // because the selected type filter may not name them.
            if (!string.IsNullOrEmpty(transaction.TransactionType) && transaction.TransactionType.ToLower().Contains(_transactionTypeVisaPay))
            {
                // For visa pay, the transaction's own type is sent in place of the filter's type
                // tag.
                var visaTransactionDetails = await gateway.GetTransactionDetails(_viewModel.SelectedRecipient.Tag.ToString(), transaction.TransactionType, transaction.Number, transaction.Status);
                await _navigationViewService.Navigate<TransactionHistoryDetailsViewModel, ParameterTransactionDetails>(new ParameterTransactionDetails(visaTransactionDetails));

                // Returning here stops the general lookup below from running a second time for the
                // same transaction.
                return;
            }

            // SelectedRecipient must be set here; the type selection can be null after the first
            // load when no tag matched, and then the transaction's own type is sent instead.
            var transactionTypeTag = _viewModel.SelectedTransactionType?.Tag?.ToString() ?? transaction.TransactionType;
            transactionDetails = await gateway.GetTransactionDetails(_viewModel.SelectedRecipient.Tag.ToString(), transactionTypeTag, transaction.Number, transaction.Status);
            await _navigationViewService.Navigate<TransactionHistoryDetailsViewModel, ParameterTransactionDetails>(new ParameterTransactionDetails(transactionDetails));
        }
    }
}
