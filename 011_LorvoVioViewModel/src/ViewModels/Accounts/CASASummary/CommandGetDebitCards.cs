/*
 * Asks the summary's account for its debit cards and wraps each card in a ListItemDebitCard for
 * the cards tab.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CASASummary
{
    /// <summary>
    /// Lists the debit cards of the account (those the account summary asks for).
    /// </summary>
    public class CommandGetDebitCards : CommandBaseActivityIndicatorAsync
    {
        private readonly CASASummaryViewModel _viewModel;

        public CommandGetDebitCards(CASASummaryViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var debitCards = await _viewModel.Account.GetDebitCards(true);
            // Assigning DebitCards replaces its initial null and raises the change the cards tab
            // binds to; each run replaces the whole list.
            _viewModel.DebitCards = debitCards.Select(debitCard => new ListItemDebitCard(debitCard)).ToList();
        }
    }
}
