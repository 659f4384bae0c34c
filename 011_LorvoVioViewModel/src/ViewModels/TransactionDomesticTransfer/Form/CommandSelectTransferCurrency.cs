using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.DataTypes;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form
{
    /// <summary>
    /// Lets the customer pick the currency of the amount from the currencies the transfer allows;
    /// the choice is stored on the Currency field and becomes the transfer currency.
    /// </summary>
    public class CommandSelectTransferCurrency : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectTransferCurrency(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The field exists only when the transfer offers more than one currency.
            if (_viewModel.Currency == null)
            {
                return;
            }

            var items = _viewModel.Parameter.TransferController.SelectedTransfer.AvailableCurrencies
                .Select(currencyCode => new ListItem(currencyCode.ToString(), currencyCode, "")).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });

            if (result != null)
            {
                _viewModel.Currency.Value = result;
                _viewModel.SetTransferCurrency((CurrencyCode)result.Tag);
            }
        }
    }
}
