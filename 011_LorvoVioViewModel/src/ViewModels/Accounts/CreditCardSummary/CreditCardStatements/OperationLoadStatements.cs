/*
 * Fetches the card's statement for the view model's flow, then hands the result to the view
 * model's Show. The fetch must finish first, because Show reads the statement from the card's
 * properties.
 */
using System;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements
{
    /// <summary>
    /// Reads the unbilled transactions, or the billed statement of the date given (the latest
    /// when none is).
    /// </summary>
    public class OperationLoadStatements : OperationBaseAsynchronous
    {
        private readonly CreditCardStatementsViewModel _viewModel;
        private readonly DateTime? _date;

        public OperationLoadStatements(CreditCardStatementsViewModel viewModel, DateTime? date)
        {
            _viewModel = viewModel;
            _date = date;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var card = _viewModel.AccountCreditCard;
            if (_viewModel.Flow == CreditCardStatementFlow.Billed)
            {
                // A null date is passed through as it is; Show then picks the first of the
                // returned statement dates.
                await card.GetBilledStatements(_date);
                _viewModel.Show(card.CreditCardBllledStatement, _date);
            }
            else
            {
                await card.GetUnbilledStatements();
                // Show uses a date only for billed statements, so null is passed here.
                _viewModel.Show(card.CreditCardUnbilledStatement, null);
            }
        }
    }
}
