using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.DebitCard
{
    /// <summary>
    /// Asks the bank for the accounts that have debit cards, chooses the first and lists its
    /// cards.
    /// </summary>
    public class OperationLoadDebitCardAccounts : OperationBaseAsynchronous
    {
        private readonly DebitCardListViewModel _viewModel;
        private readonly AccountHolder _accountHolder;

        public OperationLoadDebitCardAccounts(DebitCardListViewModel viewModel, AccountHolder accountHolder)
        {
            _viewModel = viewModel;
            _accountHolder = accountHolder;
        }

        public override async Task ExecuteImplementationAsync()
        {
            _viewModel.ShowAccounts(await _accountHolder.ListDebitCardAccounts());
            await _viewModel.LoadDebitCards();
        }
    }
}
