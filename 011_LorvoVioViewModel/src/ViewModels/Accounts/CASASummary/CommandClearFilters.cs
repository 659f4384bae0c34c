/*
 * Resets the account summary's transactions filter and runs the transaction search again with the
 * activity indicator shown.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Drops the filter, so all the account's transactions show again.
    /// </summary>
    public class CommandClearFilters : CommandBaseAsynchronous
    {
        private readonly CASASummaryViewModel _viewModel;

        public CommandClearFilters(CASASummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override Task ExecuteImplementationAsync(object parameter)
        {
            // Only the account's currency is kept, matching the filter Prepare builds, so every
            // other criterion is dropped.
            _viewModel.Filter = new TransactionsFilter { CurrencyCode = _viewModel.Account.CurrencyCode };
            return new OperationSearchTransactions(_viewModel) { ShowActivityIndicator = true }.ExecuteAsync();
        }
    }
}
