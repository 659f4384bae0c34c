/*
 * Fetches the account's detail, then redraws the summary's balances and grouped transactions from
 * it.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Loads the account's detail: its balances and all its activity.
    /// </summary>
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly CASASummaryViewModel _viewModel;

        public OperationInitialize(CASASummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            // The two Show calls run only after this fetch has finished, so they read the account
            // as the fetch leaves it.
            await _viewModel.Account.GetDetail();
            _viewModel.ShowBalances();
            _viewModel.ShowTransactions();
        }
    }
}
