using System;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using ModelDateRangeFilterType = LorvoVio.Model.DateRangeFilterType;
using ModelTransactionFilterType = LorvoVio.Model.TransactionFilterType;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Shows the account's activity under the view model's filter. An empty filter loads the
    /// account's detail again, so all its activity shows; no date range is sent as a custom
    /// range without dates.
    /// </summary>
    public class OperationSearchTransactions : OperationBaseAsynchronous
    {
        private readonly CASASummaryViewModel _viewModel;

        public OperationSearchTransactions(CASASummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var filter = _viewModel.Filter;
            if (filter.IsEmpty)
            {
                await new OperationInitialize(_viewModel).ExecuteImplementationAsync();
                return;
            }

            await _viewModel.Account.Search(
                (ModelTransactionFilterType)filter.TransactionType,
                filter.StartDate,
                filter.EndDate,
                filter.MinAmount,
                filter.MaxAmount,
                (ModelDateRangeFilterType)(filter.DateRange ?? DateRangeFilterType.Custom));
            _viewModel.ShowTransactions();
        }
    }
}
