using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.ViewModel.ViewModels.Accounts;
using LorvoVio.ViewModel.ViewModels.Explore.Landing;
using LorvoVio.ViewModel.ViewModels.Features;
using LorvoVio.ViewModel.ViewModels.MerchantSettings;
using LorvoVio.ViewModel.ViewModels.Messages;
using LorvoVio.ViewModel.ViewModels.TransactionShortcuts;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels
{
    /// <summary>
    /// The landing after login: a tabbed root whose tabs are the screens the logged-in customer
    /// starts from.
    /// </summary>
    public class LandingRootViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private bool _tabsShown;

        public LandingRootViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The tabs are shown once the root page is on screen, since the presenter adds them to the
        /// tabbed page in view; the root appears again after each page over it closes.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            if (_tabsShown)
            {
                return;
            }

            _tabsShown = true;
            await ShowTabsAsync();
        }

        /// <summary>
        /// The tabs in the order the tab bar shows them, one line each.
        /// </summary>
        private async Task ShowTabsAsync()
        {
            // A merchant's login has the merchant's tabs: its home, its menu and its settings.
            if (StateModel.AccountHolder?.AccountPortfolioType == AccountPortfolioType.Merchant)
            {
                await _navigationService.Navigate<MerchantQRPayment.Landing.LandingViewModel>();
                await _navigationService.Navigate<FeaturesViewModel>();
                await _navigationService.Navigate<MerchantSettingsViewModel>();
                return;
            }

            await _navigationService.Navigate<AccountsViewModel>();
            await _navigationService.Navigate<TransactionsViewModel>();
            await _navigationService.Navigate<MessagesViewModel>();
            await _navigationService.Navigate<ExploreViewModel>();
            await _navigationService.Navigate<FeaturesViewModel>();
        }
    }
}
