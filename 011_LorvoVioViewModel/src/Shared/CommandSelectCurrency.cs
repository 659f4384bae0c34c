/*
 * Shows the supplied currencies in a searchable selector sorted by label and copies the choice
 * into a FormField. The CurrencyMinorUnit goes into Tag and the label text into Value. A null
 * result leaves the field untouched.
 */
using System.Collections.Generic;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace LorvoVio.ViewModel.Shared
{
    public class CommandSelectCurrency : CommandBaseAsynchronous
    {
        private readonly FormField _formField;

        private readonly IMvxNavigationService _navigationService;
        private readonly IEnumerable<CurrencyMinorUnit> _currency;
 

        public CommandSelectCurrency(FormField FormField, IEnumerable<CurrencyMinorUnit> currency, IMvxNavigationService navigationService): base("")
        {
            _formField = FormField;
            _navigationService = navigationService;
            _currency = currency;
        
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The label is the currency's ToString text, the tag is the whole CurrencyMinorUnit,
            // and CountryName is passed as the third ListItem argument.
            var items=_currency.Select(x => new ListItem(x.Currency.ToString(), x, x.CountryName)).ToList();
            // Sorted by label with the default string comparer, e.g. "USD", "EUR", "GBP" are shown
            // as EUR, GBP, USD.
            var parameterSharedItemSelector = new ParameterSharedItemSelector() { Items = items.OrderBy(x => x.Label).ToList(), AllowSearch = true };
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterSharedItemSelector);
            
            if (result != null)
            {
              
                _formField.Tag = result.Tag;
                _formField.Value = result.Label;
            }
        }
    }

}
