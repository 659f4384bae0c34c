using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    /// <summary>
    /// Hides the balances when they show and shows them when hidden, and keeps the choice for the
    /// next start.
    /// </summary>
    public class CommandToggleBalanceVisibility : CommandBaseAsynchronous
    {
        private readonly AccountsViewModel _viewModel;

        public CommandToggleBalanceVisibility(AccountsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            _viewModel.AccountsBalancesVisible = !_viewModel.AccountsBalancesVisible;
            await ApplicationSettings.SetAtGlanceAccountBalancesVisible(_viewModel.AccountsBalancesVisible);
        }
    }
}
