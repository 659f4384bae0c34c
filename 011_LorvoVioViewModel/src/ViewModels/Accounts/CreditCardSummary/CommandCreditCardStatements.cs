/*
 * Opens the statements screen for the summary's card in one fixed flow. The credit card summary
 * builds two instances of this command, one unbilled and one billed, each behind a menu item.
 */
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary
{
    /// <summary>
    /// Opens the card's billed statements or its unbilled transactions.
    /// </summary>
    public class CommandCreditCardStatements : CommandBaseAsynchronous
    {
        private readonly CreditCardSummaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;
        /// <summary>
        /// Fixed for this instance's lifetime; it chooses billed or unbilled on the statements
        /// screen.
        /// </summary>
        private readonly CreditCardStatementFlow _flow;

        public CommandCreditCardStatements(CreditCardSummaryViewModel viewModel, IMvxNavigationService navigationService, CreditCardStatementFlow flow) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
            _flow = flow;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The card is read from the summary view model when the command runs, not when it is
            // built. The command parameter is ignored.
            await _navigationService.Navigate<CreditCardStatementsViewModel, ParameterCreditCardStatements>(
                new ParameterCreditCardStatements(_viewModel.AccountCreditCard, _flow));
        }
    }
}
