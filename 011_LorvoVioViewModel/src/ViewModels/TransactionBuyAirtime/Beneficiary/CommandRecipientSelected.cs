/*
 * Handles a tap on a saved airtime recipient. The list item's Tag is selected on the beneficiary
 * view model's shared Payment as an existing airtime recipient. The purchase form then opens with
 * a new ParameterBuyAirtime carrying that payment and the airtime title.
 */
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.Presentation.Recipients;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Form;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Beneficiary
{
    /// <summary>
    /// Loads the saved recipient that was tapped (its network, number and the accounts to pay
    /// from), then opens the purchase form.
    /// </summary>
    public class CommandRecipientSelected : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandRecipientSelected(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            // A parameter that is not a ListItemRecipient, or whose Tag is not a Recipient, yields
            // null here, and SelectRecipient is still called with that null.
            var recipient = (parameter as ListItemRecipient)?.Tag as Model.Recipient;
            await _viewModel.Payment.SelectRecipient(recipient, RecipientType.Airtime_Existing);
            await _navigationService.Navigate<FormViewModel, ParameterBuyAirtime>(new ParameterBuyAirtime(_viewModel.Payment, _viewModel.StringsForTransaction.BuyAirtimeTitle));
        }
    }
}
