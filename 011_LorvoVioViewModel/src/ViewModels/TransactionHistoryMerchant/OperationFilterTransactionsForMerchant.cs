/*
 * Loads the merchant's QR payment history and turns each transaction into a list row for
 * TransactionHistoryLandingForMerchantViewModel. Each row carries a status image name chosen from
 * the transaction status. The finished list replaces the view model's Transactions in one
 * assignment.
 */
using System.Collections.Generic;
using System.Linq;
using LorvoVio.Model.Internals;
using LorvoVio.Model.TransactionHistory;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Transactions;
using LorvoVio.ViewModel.ViewModels.TransactionHistory;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistoryMerchant
{
    /// <summary>
    /// 
    /// </summary>
    public class OperationFilterTransactionsForMerchant : OperationBaseAsynchronous
    {
        private readonly TransactionHistoryLandingForMerchantViewModel _viewModel;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="viewModel"></param>
        public OperationFilterTransactionsForMerchant(TransactionHistoryLandingForMerchantViewModel viewModel)
        {
            // Asks the base operation to show the activity indicator while the fetch runs.
            ShowActivityIndicator = true;
            _viewModel = viewModel;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override async System.Threading.Tasks.Task ExecuteImplementationAsync()
        {
            var transactionHistory = new LorvoVio.Model.TransactionHistory.TransactionHistory();
            // The fetch fills transactionHistory.Transactions, which is read on the next line. No
            // beneficiary is passed, and the type is the QR payment constant.
            await transactionHistory.GetTransactionHistory(null, Constants.QRPaymentTransactionType);

            // If Transactions is null, the null-conditional leaves the list null, and the view
            // model receives null rather than an empty list. The original Transaction goes into
            // each row, which is where the detail command later reads it back from Tag.
            List<ListItemTransaction> transactions = transactionHistory.Transactions?.Select(t => new ListItemTransaction(t.Number, t.RecipientNumber, t.Date, GetStatusImageName(t.Status), t)).ToList();
            _viewModel.Transactions = transactions;
        }

        /// <summary>
        /// Maps a status to an image resource name. Processed and ManuallyAuthorized map to
        /// success. Rejected and Voided map to fail. Pending and PendingCancellation map to
        /// pending. Any other value, including one added to the enum later, falls to the manual
        /// image.
        /// </summary>
        string GetStatusImageName(TransactionStatusType statusType)
        {
            switch (statusType)
            {
                case TransactionStatusType.Processed:
                case TransactionStatusType.ManuallyAuthorized:
                    return TransactionHistory.Resources.TransactionHistoryStatusTypeSuccess;
                case TransactionStatusType.Rejected:
                case TransactionStatusType.Voided:
                    return TransactionHistory.Resources.TransactionHistoryStatusTypeFail;
                case TransactionStatusType.Pending:
                case TransactionStatusType.PendingCancellation:
                    return TransactionHistory.Resources.TransactionHistoryStatusTypePending;
                default:
                    return TransactionHistory.Resources.TransactionHistoryStatusTypeManual;
            }
        }
    }
}
