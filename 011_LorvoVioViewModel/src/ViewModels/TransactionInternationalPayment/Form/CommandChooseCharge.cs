/*
 * Opens the shared item selector with every entry of the transfer's ChargeList and stores the
 * picked item in the form's Charge field.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Model.InternationalTransfer;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    public class CommandChooseCharge : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandChooseCharge(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Each item shows the charge's Value as text and carries the whole Charge as its Tag,
            // which the Next commands later cast back to Charge.
            List<ListItem> items = _viewModel.Parameter.InternationalTransfer.ChargeList.Select(change => new ListItem(change.Value, change, "")).ToList();
            ParameterSharedItemSelector parameterItems = new ParameterSharedItemSelector
            {
                Items = items
            };
            ListItem result = await _navigationService.Navigate<LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector.SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterItems);

            // A null result from the selector leaves the current Charge untouched.
            if (result != null)
            {
                _viewModel.Charge.Value = result;
            }
        }
    }
}
