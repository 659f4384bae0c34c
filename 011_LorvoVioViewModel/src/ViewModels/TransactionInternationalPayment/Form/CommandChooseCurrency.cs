/*
 * Lets the user pick the transfer currency from the transfer's CurrencyList through the shared
 * item selector, then updates the form's currency field, its displayed symbol and whether a
 * negotiated rate can be used.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    public class CommandChooseCurrency : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandChooseCurrency(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Each item is labelled with the currency code's ToString and keeps the code itself as
            // Tag, which the Next commands cast back to CurrencyCode.
            List<ListItem> items = _viewModel.Parameter.InternationalTransfer.CurrencyList.Select(currencyCode => new ListItem(currencyCode.ToString(), currencyCode, "")).ToList();
            ParameterSharedItemSelector parameterItems = new ParameterSharedItemSelector
            {
                Items = items
            };
            ListItem result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterItems);

            if (result != null)
            {
                _viewModel.Currency.Value = result;
                _viewModel.CurrencySymbol = result.ToString();
                // The negotiated-rate check runs after Currency is updated so it sees the new
                // choice; a null result skips all three steps.
                _viewModel.CheckNegotiatedRateEnabled();
            }
        }
    }
}
