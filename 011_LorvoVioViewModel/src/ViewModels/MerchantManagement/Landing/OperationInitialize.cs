/*
 * Decides where the merchant menu leads each time LandingViewModel appears. It loads the merchant
 * from the gateway; a customer without a QR code is sent to activation (business banking customer)
 * or to registration, and the landing screen then closes itself. A registered merchant gets its
 * trading name, approval state and menu buttons pushed into the view model through Show. If the
 * gateway call fails, Show is never reached, and LandingViewModel, seeing the operation's
 * Exception, closes the screen.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.DisplayQRCode;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantActivation;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantProfile;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Information;
using LorvoVio.ViewModel.ViewModels.TransactionHistoryMerchant;
using MvvmCross.Navigation;
using CashierLanding = LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing.LandingViewModel;
using PaymentNotificationsLanding = LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.Landing.LandingViewModel;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Landing
{
    /// <summary>
    /// Loads the customer's merchant. A customer who is not a merchant goes on to register (a
    /// business customer to activate the business as a merchant), and this screen is closed.
    /// </summary>
    public class OperationInitialize : OperationBaseAsynchronous
    {
        private readonly LandingViewModel _viewModel;
        private readonly IMvxNavigationService _navigationService;

        public OperationInitialize(LandingViewModel viewModel, IMvxNavigationService navigationService)
        {
            _viewModel = viewModel;
            _navigationService = navigationService;
        }

        public override async Task ExecuteImplementationAsync()
        {
            var merchant = await Merchant.LoadAsync();
            // IsRegistered only checks that the QR list has a first entry, so a null or empty list
            // counts as not registered.
            if (!merchant.IsRegistered)
            {
                if (merchant.Response.BusinessBankingCustomer)
                {
                    await _navigationService.Navigate<MerchantActivationViewModel, Merchant>(merchant);
                }
                else
                {
                    await _navigationService.Navigate<InformationViewModel, Merchant>(merchant);
                }

                // Closing after the new screen is pushed removes the landing screen from beneath
                // it.
                await _navigationService.Close(_viewModel);
                return;
            }

            // The QR button is hidden when the gateway marks the QR expired, and its parameter
            // carries isNewRegistration false, so closing the QR screen only closes it. Each
            // lambda captures this load's merchant, so the screens it opens get the data as loaded
            // when the landing last appeared.
            _viewModel.Show(merchant, new List<MerchantMenuItem>
            {
                new MerchantMenuItem(Resources.MenuShowQRCode, new CommandNavigate(() => _navigationService.Navigate<DisplayQRCodeViewModel, ParameterDisplayQRCode>(new ParameterDisplayQRCode(merchant.TradingName, merchant.Qr.QrCode, false))), !merchant.Response.QrExpired),
                new MerchantMenuItem(Resources.MenuMerchantProfile, new CommandNavigate(() => _navigationService.Navigate<MerchantProfileViewModel, Merchant>(merchant))),
                new MerchantMenuItem(Resources.MenuCashiers, new CommandNavigate(() => _navigationService.Navigate<CashierLanding, Merchant>(merchant))),
                new MerchantMenuItem(Resources.MenuPaymentNotifications, new CommandNavigate(() => _navigationService.Navigate<PaymentNotificationsLanding, Merchant>(merchant))),
                new MerchantMenuItem(Resources.MenuPaymentsReceived, new CommandNavigate(() => _navigationService.Navigate<TransactionHistoryLandingForMerchantViewModel>()))
            });
        }
    }
}
