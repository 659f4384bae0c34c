/*
 * Wraps each of the list's accounts for the card and account selector, waits for the customer's
 * choice, and on a choice makes it the list's account and reloads its cards.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Offers the accounts that have debit cards in the card and account selector and lists the
    /// cards of the one chosen.
    /// </summary>
    public class CommandSelectDebitCardAccount : CommandBaseAsynchronous
    {
        private readonly DebitCardListViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectDebitCardAccount(DebitCardListViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var parameterSelector = new ParameterCardAndAccountSelector
            {
                Title = Resources.ChooseAccountTitle,
                Accounts = _viewModel.Accounts.Select(account => new ListItemAccount(account)).ToList()
            };
            // The selector returns the chosen ListItemAccount.
            var account = await _navigationService.Navigate<CardAndAccountSelectorViewModel, ParameterCardAndAccountSelector, ListItemAccount>(parameterSelector);
            // A null result leaves the account and the cards as they were.
            if (account != null)
            {
                // Set before the load, as LoadDebitCards reads the account from FromAccount and
                // drops cards that arrive for another.
                _viewModel.FromAccount.Value = account;
                await _viewModel.LoadDebitCards();
            }
        }
    }
}
