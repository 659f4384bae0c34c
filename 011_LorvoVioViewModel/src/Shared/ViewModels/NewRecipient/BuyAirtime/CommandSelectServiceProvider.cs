/*
 * Lists the parameter's service providers in the shared item selector, each item tagged with its
 * Payee, and passes the one picked to the view model's SelectServiceProvider.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime
{
    /// <summary>
    /// Offers the networks in the item selector; a dismissed selector keeps the network chosen.
    /// </summary>
    public class CommandSelectServiceProvider : CommandBaseAsynchronous
    {
        private readonly BuyAirtimeBeneficiaryNewViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectServiceProvider(BuyAirtimeBeneficiaryNewViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The name is shown, and the payee rides along as the Tag so the result can be mapped
            // back to it.
            var items = _viewModel.Parameter.ServiceProviders.Select(payee => new ListItem(payee.Name, payee)).ToList();
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(new ParameterSharedItemSelector { Items = items });
            // A dismissed selector returns null, which fails the pattern match, as does a tag that
            // is not a Payee; in both cases the current network stays.
            if (result?.Tag is Payee payee)
            {
                _viewModel.SelectServiceProvider(payee);
            }
        }
    }
}
