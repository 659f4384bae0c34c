/*
 * Builds a list of dialling prefixes from the countries in the update screen's parameter, opens
 * the shared item selector with it, and awaits its result. The chosen prefix is written into the
 * screen's prefix field, and a null result leaves the field as it was.
 */
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.ManageContactDetails.UpdateContactDetails
{
    /// <summary>
    /// Picks the mobile number's country prefix from the countries the bank listed.
    /// </summary>
    public class CommandSelectPrefix : CommandBaseAsynchronous
    {
        private readonly UpdateContactDetailsViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandSelectPrefix(UpdateContactDetailsViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The first argument, the code with a plus sign in front (country code 27 gives
            // "+27"), is the label read back below; the country object and its name go with it.
            var items = _viewModel.Parameter.ContactDetails.Countries
                .Select(country => new ListItem("+" + country.Code, country, country.Name)).ToList();
            // Navigating with a result type waits until the selector closes and returns its
            // ListItem.
            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(
                new ParameterSharedItemSelector { Items = items, HeaderLabel = ViewModelResources.ManageContactDetailsPrefixHeader });

            if (result != null)
            {
                // Only the label is stored, and CommandUpdate later sends this string as the
                // prefix.
                _viewModel.PrefixValue.Value = result.Label;
            }
        }
    }
}
