/*
 * Presents the transfer's PaymentReasonList in the shared item selector and stores the chosen
 * entry in the form's PaymentReason field, leaving it unchanged when the selector returns null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form
{
    public class CommandChoosePaymentReason : CommandBaseAsynchronous
    {
        private readonly FormViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        internal CommandChoosePaymentReason(FormViewModel viewModel, IMvxNavigationService navigationService) : base("")
        {
            _navigationService = navigationService;
            _viewModel = viewModel;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // Items are labelled with each reason's Value and carry the whole reason object as
            // Tag, which the Next commands cast to PaymentReason to read Key and
            // PaymentDetailsKey.
            List<ListItem> items = _viewModel.Parameter.InternationalTransfer.PaymentReasonList.Select(paymentReason => new ListItem(paymentReason.Value, paymentReason, "")).ToList();
            ParameterSharedItemSelector parameterItems = new ParameterSharedItemSelector
            {
                Items = items
            };
            ListItem result = await _navigationService.Navigate<LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector.SharedItemSelectorViewModel, ParameterSharedItemSelector, ListItem>(parameterItems);

            if (result != null)
            {
                _viewModel.PaymentReason.Value = result;
            }
        }
    }
}
