using LorvoVio.ViewModel.ViewModels.Login;
using LorvoVio.ViewModel.ViewModels.MenuPreLogin;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MenuPreLoginMain
{
    /// <summary>
    /// The pre-login shell: a master-detail root with the menu as its master and login as its
    /// detail.
    /// </summary>
    public class MenuPreLoginMainViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private bool _panesShown;

        public MenuPreLoginMainViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The panes are shown once the root page is on screen, since the presenter puts them into
        /// the master-detail page in view; the root appears again after each page over it closes.
        /// </summary>
        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            if (_panesShown)
            {
                return;
            }

            _panesShown = true;
            await _navigationService.Navigate<MenuPreLoginViewModel>();
            await _navigationService.Navigate<LoginViewModel>();
        }
    }
}
