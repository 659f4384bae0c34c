/*
 * Lets the user pick a clearing network for step 2 of the international beneficiary form. It is
 * bound to one FormField and the parameter at construction. It lists each of the parameter's
 * ClearingNetworks by NetworkName, with the network details as Tag, and stores the chosen ListItem
 * in that field. A null result leaves the field as it was.
 */
using System.Linq;
using System.Threading.Tasks;
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2
{
    public class CommandClearingNetwork : CommandBaseAsynchronous
    {
        private readonly FormField _formField;
        private readonly ParameterBeneficiaryNew _parameter;
        private readonly IMvxNavigationService _navigationService;
        public CommandClearingNetwork(FormField formField, ParameterBeneficiaryNew parameter, IMvxNavigationService navigationService) : base( "" )
        {
            _formField = formField;
            _parameter = parameter;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // The Tag is what the step-2 continue command reads back as ClearingNetworkDetails to
            // take its NetworkCode.
            var items = _parameter.ClearingNetworks.Select(item => new ListItem(item.NetworkName, item, "")).ToList();

            var listParameter = new ParameterSharedItemSelector()
            {
                Items = items,
            };

            var result = await _navigationService.Navigate<SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(listParameter);

            if (result != null)
            {
                _formField.Value = result;
            }
        }
    }

}
