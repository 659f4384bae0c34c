using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Sets the filter's choices back to none: all transactions, no dates and no amounts.
    /// </summary>
    public class CommandClearFilter : CommandBaseSynchronous
    {
        private readonly TransactionsFilterViewModel _viewModel;

        public CommandClearFilter(TransactionsFilterViewModel viewModel) : base("")
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter)
        {
            _viewModel.Prepare(new TransactionsFilter { CurrencyCode = _viewModel.CurrencyCode });
            _viewModel.StartDate.Reset();
            _viewModel.EndDate.Reset();
            _viewModel.MaxAmount.Reset();
        }
    }
}
