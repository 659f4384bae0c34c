using System.Collections.Generic;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MerchantManagement.Landing
{
    /// <summary>
    /// The merchant's screen, opened from the menu: the trading name over what the merchant can
    /// see and change, or, while the bank has not approved the merchant, that it waits. A customer
    /// who is not a merchant is taken to the registration instead.
    /// </summary>
    [MenuNavigation("MERCHANT_MGMT")]
    public class LandingViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private string _tradingName;
        private bool _canShowQR;
        private List<MerchantMenuItem> _merchantMenuItems;

        public string TradingName
        {
            get => _tradingName;
            private set => SetProperty(ref _tradingName, value);
        }

        public bool CanShowQR
        {
            get => _canShowQR;
            private set => SetProperty(ref _canShowQR, value);
        }

        public List<MerchantMenuItem> MerchantMenuItems
        {
            get => _merchantMenuItems;
            private set => SetProperty(ref _merchantMenuItems, value);
        }

        public LandingViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// Loaded again each time the screen comes back, so it shows what was changed on the
        /// screens it opened. When the gateway refuses (a cashier's login is no owner), its
        /// message is shown and the screen closes.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            var operation = new OperationInitialize(this, _navigationService) { ShowActivityIndicator = true };
            await operation.ExecuteAsync();
            if (operation.Exception != null)
            {
                await _navigationService.Close(this);
            }
        }

        internal void Show(Merchant merchant, List<MerchantMenuItem> merchantMenuItems)
        {
            TradingName = merchant.TradingName;
            CanShowQR = merchant.IsApproved;
            MerchantMenuItems = merchantMenuItems;
        }
    }
}
