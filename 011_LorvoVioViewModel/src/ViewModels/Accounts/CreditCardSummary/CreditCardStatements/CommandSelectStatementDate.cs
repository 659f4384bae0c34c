/*
 * Lets the user pick one of the statements view model's billed statement dates from a shared
 * selector screen, then reloads that statement. Nothing happens unless the selector returns an
 * item that carries a DateTime.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements
{
    /// <summary>
    /// Offers the billed statements' dates and shows the statement of the date chosen.
    /// </summary>
    public class CommandSelectStatementDate : CommandBaseAsynchronous
    {
        private readonly CreditCardStatementsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectStatementDate(CreditCardStatementsViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Each date's label is formatted dd/MM/yyyy, and the DateTime itself goes with it so
            // that it can be read back from the returned item's Tag.
            var items = _viewModel.StatementDates.Select(date => new ListItem(date.ToString("dd/MM/yyyy"), date)).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });

            // A null result, or a Tag that is not a DateTime, loads nothing.
            if (result?.Tag is DateTime date)
            {
                // The chosen date is passed on, so the statement for that date is fetched rather
                // than the latest.
                await new OperationLoadStatements(_viewModel, date) { ShowActivityIndicator = true }.ExecuteAsync();
            }
        }
    }
}
