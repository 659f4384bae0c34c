/*
 * Builds one selector item per debit date and opens the shared item selector without asking for
 * search. A chosen item replaces the field's value; a cancelled selection comes back null and
 * leaves the field unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.CreditCardApplication;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.CreditCardOfferFeatureCoordinator
{
    /// <summary>
    /// Lets the customer pick the day the card's repayment is debited; the field holds the chosen
    /// ListItem, whose Tag is the CreditCardDebitDateDetail.
    /// </summary>
    public class CommandSelectDebitDate : CommandBaseAsynchronous
    {
        private readonly FormField _selectedField;
        private readonly IEnumerable<CreditCardDebitDateDetail> _debitDates;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectDebitDate(FormField selectedField, IEnumerable<CreditCardDebitDateDetail> debitDates, IMvxNavigationService navigationService) : base("")
        {
            _selectedField = selectedField;
            _debitDates = debitDates;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Each item shows the debit date value and carries the whole debit date detail; unlike
            // the branch selector, no third argument is given.
            var items = _debitDates.Select(debitDate => new ListItem(debitDate.DebitDateValue, debitDate)).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });

            if (result != null)
            {
                // Setting Value raises the field's change notification for Value, so bindings and
                // listeners on the field update.
                _selectedField.Value = result;
            }
        }
    }
}
