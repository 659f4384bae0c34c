/*
 * Declines the card's limit increase offer through the card model, then closes the offer screen.
 * If the decline throws, the close is skipped and the screen stays open.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease
{
    /// <summary>
    /// Turns the offer down and returns to the card, which then no longer shows it.
    /// </summary>
    public class CommandNotInterested : CommandBaseActivityIndicatorAsync
    {
        private readonly CreditLimitIncreaseViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandNotInterested(CreditLimitIncreaseViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Parameter is set in the view model's Prepare, so this relies on the screen having
            // been prepared first.
            await _viewModel.Parameter.AccountCreditCard.DeclineCreditLimitIncrease();
            await _navigationService.Close(_viewModel);
        }
    }
}
