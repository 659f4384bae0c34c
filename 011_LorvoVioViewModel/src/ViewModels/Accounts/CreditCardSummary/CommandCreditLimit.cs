/*
 * Navigates to the limit-increase screen for the summary's current card and awaits that
 * navigation.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary
{
    /// <summary>
    /// Opens the bank's limit-increase offer for the card.
    /// </summary>
    public class CommandCreditLimit : CommandBaseAsynchronous
    {
        private readonly CreditCardSummaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandCreditLimit(CreditCardSummaryViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A new parameter object that holds the card is built on each run. The command
            // parameter is ignored.
            await _navigationService.Navigate<CreditLimitIncreaseViewModel, ParameterStatementApplyNewCreditLimit>(
                new ParameterStatementApplyNewCreditLimit(_viewModel.AccountCreditCard));
        }
    }
}
