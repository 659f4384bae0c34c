/*
 * Keeps the payment handed over by Prepare, and DoneCommand decides from it where to go. A null
 * receipt marks a payment the merchant received, so the stack is popped back to the merchant
 * landing view model. Otherwise the accounts command runs first and the receipt page opens after
 * it.
 */
using System.Windows.Input;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.QRPayment.TransactionReceipt;
using MvvmCross.Navigation;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MerchantLandingViewModel = LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Landing.LandingViewModel;

namespace LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Success
{
    /// <summary>
    /// A QR payment went through. Done ends the flow: a customer's payment returns to the
    /// accounts and shows its receipt, a payment the merchant received returns to its home.
    /// </summary>
    public class SuccessViewModel : MvxViewModel<ParameterQRPaymentSuccess>
    {
        private readonly IMvxNavigationService _navigationService;
        private ParameterQRPaymentSuccess _payment;

        public SuccessViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
            DoneCommand = new CommandNavigate(async () =>
            {
                // The receipt's presence is the only test. The reference plays no part in choosing
                // the route.
                if (_payment.Receipt == null)
                {
                    await _navigationService.ChangePresentation(new MvxPopPresentationHint(typeof(MerchantLandingViewModel)));
                    return;
                }

                // The order matters: the receipt page is navigated to after the accounts command
                // has run, so it opens on top of the accounts.
                await new CommandAccounts(_navigationService).ExecuteImplementationAsync(null);
                await _navigationService.Navigate<TransactionReceiptViewModel, ParameterTransactionReceipt>(_payment.Receipt);
            });
        }

        /// <summary>
        /// Reads the payment given to Prepare, so it is only usable once Prepare has run.
        /// </summary>
        public string TransactiontIdentifier => _payment.Reference;

        public ICommand DoneCommand { get; }

        public override void Prepare(ParameterQRPaymentSuccess parameter)
        {
            _payment = parameter;
        }
    }
}
