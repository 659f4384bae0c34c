using System;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime;
using MvvmCross.Navigation;

namespace LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Beneficiary
{
    /// <summary>
    /// Starts a purchase for a number that is not saved: loads the networks, the customer's own
    /// number and the accounts to pay from, then opens the recipient screen. With "True" the
    /// recipient is the customer's own number.
    /// </summary>
    public class CommandBeneficiaryNew : CommandBaseActivityIndicatorAsync
    {
        private readonly BeneficiaryViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public CommandBeneficiaryNew(BeneficiaryViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync(object parameter)
        {
            var forMyself = string.Equals(parameter?.ToString(), bool.TrueString, StringComparison.OrdinalIgnoreCase);
            var payment = _viewModel.Payment;
            await payment.SelectRecipient(forMyself ? RecipientType.Airtime_Myself : RecipientType.Airtime_OnceOff);

            var continueCommand = new CommandContinueForNewRecipient(payment, _viewModel.StringsForTransaction.BuyAirtimeTitle, _navigationService);
            var parameterNewRecipient = new ParameterNewRecipientBuyAirtime(payment.Payees, forMyself ? payment.OwnMobileNumber : null, ContainingFlow.OnceOff, continueCommand)
            {
                Payment = payment
            };
            await _navigationService.Navigate<BuyAirtimeBeneficiaryNewViewModel, ParameterNewRecipientBuyAirtime>(parameterNewRecipient);
        }
    }
}
