using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Opens the filter with the one applied; the filter it returns narrows the transactions, and
    /// none (back) leaves them as they are.
    /// </summary>
    public class CommandNavigateFilter : CommandBaseAsynchronous
    {
        private readonly CASASummaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandNavigateFilter(CASASummaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var filter = await _navigationService.Navigate<TransactionsFilterViewModel, TransactionsFilter, TransactionsFilter>(_viewModel.Filter);
            if (filter != null)
            {
                _viewModel.Filter = filter;
                await new OperationSearchTransactions(_viewModel) { ShowActivityIndicator = true }.ExecuteAsync();
            }
        }
    }
}
