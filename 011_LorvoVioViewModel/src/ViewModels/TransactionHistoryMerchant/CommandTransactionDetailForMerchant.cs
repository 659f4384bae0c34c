/*
 * Opens the detail screen for one merchant QR payment chosen in the transaction history list. It
 * fetches the full details for that transaction, then navigates to the shared details view model
 * with the result.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Transactions;
using LorvoVio.Model.TransactionHistory;
using LorvoVio.ViewModel.ViewModels.TransactionHistory;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistoryMerchant
{
    /// <summary>
    /// 
    /// </summary>
    public class CommandTransactionDetailForMerchant : CommandBaseActivityIndicatorAsync
    {
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationViewService;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="navigationViewService"></param>
        public CommandTransactionDetailForMerchant(MvvmCross.Navigation.IMvxNavigationService navigationViewService)
        {
            _navigationViewService = navigationViewService;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public async override Task ExecuteImplementationAsync(object parameter)
        {
            var transactionHistory = new LorvoVio.Model.TransactionHistory.TransactionHistory();
            // The parameter must be a ListItemTransaction whose Tag holds a Transaction.
            // OperationFilterTransactionsForMerchant builds each list item from such a
            // Transaction.
            var transaction = (parameter as ListItemTransaction).Tag as Transaction;
            // The lookup is keyed by the transaction's Number and Status, with the type fixed to
            // "QRPAYMENT" and no beneficiary. It is awaited so navigation only happens once the
            // details are in hand.
            var transactionDetail = await transactionHistory.GetTransactionDetails(beneficiaryId: null, transactionTypeId: "QRPAYMENT", referenceNumber: transaction.Number, status: transaction.Status);
            await _navigationViewService.Navigate<TransactionHistoryDetailsViewModel, ParameterTransactionDetails>(new ParameterTransactionDetails(transactionDetail));
        }
    }
}
