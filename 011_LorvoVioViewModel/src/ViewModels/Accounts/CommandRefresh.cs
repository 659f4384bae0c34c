using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// Pull to refresh: the accounts are asked for again while the list shows that it refreshes.
    /// </summary>
    public class CommandRefresh : CommandBaseAsynchronous
    {
        private readonly AccountsViewModel _viewModel;

        public CommandRefresh(AccountsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            _viewModel.IsRefreshing = true;
            try
            {
                await _viewModel.LoadAccountsAsync(false);
            }
            finally
            {
                _viewModel.IsRefreshing = false;
            }
        }
    }
}
