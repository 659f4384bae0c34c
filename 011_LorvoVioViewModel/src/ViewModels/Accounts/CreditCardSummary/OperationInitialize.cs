using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary
{
    /// <summary>
    /// Reads the card's detail (limits, balance, cards, reward points and offer) and shows it.
    /// </summary>
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly CreditCardSummaryViewModel _viewModel;

        public OperationInitialize(CreditCardSummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync()
        {
            await _viewModel.AccountCreditCard.GetDetail();
            _viewModel.Show();
        }
    }
}
