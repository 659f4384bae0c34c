/*
 * Loads the transaction history for the type and recipient currently selected on the view model,
 * turns each transaction into a list row with a status image name, and replaces the view model's
 * rows with them. Because the filters are read from the view model's selections, a selection must
 * be stored before this operation runs for the reload to use it. Only when constructed with
 * initialize set does it also build the type and recipient choice lists and pick their default
 * selections.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.TransactionHistory;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Transactions;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.ViewModels.TransactionHistory
{
    /// <summary>
    /// Class OperationGetTransactionHistory.
    /// Implements the <see cref="LorvoVio.Presentation.Executables.OperationBaseAsynchronous" />
    /// </summary>
    /// <seealso cref="LorvoVio.Presentation.Executables.OperationBaseAsynchronous" />
    public class OperationGetTransactionHistory : OperationBaseAsynchronous
    {
        #region Class Fields

        /// <summary>
        /// The transaction history view model
        /// </summary>
        private readonly TransactionHistoryViewModel _viewModel;

        /// <summary>
        /// The initialize
        /// </summary>
        private readonly bool _initialize;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationGetTransactionHistory" /> class.
        /// </summary>
        /// <param name="viewModel">The transaction history view model.</param>
        /// <param name="initialize">if set to <c>true</c> [initialize].</param>
        public OperationGetTransactionHistory(TransactionHistoryViewModel viewModel, bool initialize)
        {
            ShowActivityIndicator = true;
            _viewModel = viewModel;
            _initialize = initialize;
        }

        /// <summary>
        /// Executes the implementation asynchronously.
        /// </summary>
        /// <returns>Task.</returns>
        public override async Task ExecuteImplementationAsync()
        {
            var gateway = new LorvoVio.Model.TransactionHistory.TransactionHistory();
            var transactionItems = new List<ListItemTransaction>();
            // With no selection an empty string is sent as the filter, so "no type" and an empty
            // tag give the same request.
            var transactionType = _viewModel.SelectedTransactionType != null ? _viewModel.SelectedTransactionType.Tag.ToString() : string.Empty;
            var recipientType = _viewModel.SelectedRecipient != null ? _viewModel.SelectedRecipient.Tag.ToString() : string.Empty;

            // Awaited before the gateway's Transactions, TransactionTypes, Recipients and
            // SelectedType are read below, since the loaded results are read from those gateway
            // properties.
            await gateway.GetTransactionHistory(recipientType, transactionType);

            gateway.Transactions.ForEach(t => transactionItems.Add(new ListItemTransaction(t.Number, t.RecipientNumber, t.Date,
                GetStatusImageName(t.Status), t)));
            // A new list is assigned on every run, so a filter change replaces the rows rather
            // than adding to them.
            _viewModel.Transactions = transactionItems;

            // Filter refreshes pass false here, so the user's current choice lists and selections
            // are kept.
            if (_initialize)
            {
                var types = new List<ListItem>();
                // The "all recipients" entry has an empty tag, so choosing it sends the same empty
                // filter as having no recipient selected.
                var recipients = new List<ListItem>()
                {
                    new ListItem(Resources.TransactionHistoryLabelRecipientAll, string.Empty)
                };

                types.AddRange(gateway.TransactionTypes.Select(t => new ListItem(t.Label, t.Id)));
                // A recipient's name is used as both its label and its tag, so the name is what
                // gets sent as the recipient filter.
                recipients.AddRange(gateway.Recipients.Select(r => new ListItem(r.Name, r.Name)));

                _viewModel.TransactionTypes = types;
                // Null when no type Id equals the gateway's SelectedType; later reloads then send
                // an empty type filter.
                _viewModel.SelectedTransactionType = types.FirstOrDefault(t => t.Tag.ToString() == gateway.SelectedType);

                _viewModel.Recipients = recipients;
                // Index 0 always exists because the "all" entry is added first, so the default is
                // every recipient.
                _viewModel.SelectedRecipient = recipients[0];
            }
        }

        /// <summary>
        /// Gets the name of the status image.
        /// </summary>
        /// <param name="statusType">Type of the status.</param>
        /// <returns>System.String.</returns>
        private string GetStatusImageName(TransactionStatusType statusType)
        {
            // Status pairs share an image: Success and PartialSuccess show success, NotSuccessful
            // and Failure show fail, Pending and InProgress show pending, and any other status
            // falls to the manual image.
            switch (statusType)
            {
                case TransactionStatusType.Success:
                case TransactionStatusType.PartialSuccess:
                    return Resources.TransactionHistoryStatusTypeSuccess;
                case TransactionStatusType.NotSuccessful:
                case TransactionStatusType.Failure:
                    return Resources.TransactionHistoryStatusTypeFail;
                case TransactionStatusType.Pending:
                case TransactionStatusType.InProgress:
                    return Resources.TransactionHistoryStatusTypePending;
                default:
                    return Resources.TransactionHistoryStatusTypeManual;
            }
        }
        #endregion
    }
}
