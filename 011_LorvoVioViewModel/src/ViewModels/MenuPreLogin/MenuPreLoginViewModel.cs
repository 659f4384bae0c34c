using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.Xamarin.Platform;
using LorvoVio.Model;
using LorvoVio.Model.Menu;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.MenuPreLogin
{
    /// <summary>
    /// The pre-login menu: the gateway's pre-login items, each opening the screen that carries its
    /// key, and the app's version.
    /// </summary>
    public class MenuPreLoginViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private Menu _menu;
        private List<ShortcutListItem> _menuList;

        public List<ShortcutListItem> MenuList
        {
            get => _menuList;
            private set => SetProperty(ref _menuList, value);
        }

        public string ApplicationVersion { get; }

        public MenuPreLoginViewModel(IMvxNavigationService navigationService, IApplicationInformation applicationInformation)
        {
            _navigationService = navigationService;
            ApplicationVersion = applicationInformation.VersionString;
        }

        /// <summary>
        /// The list follows the session's menu: it is rebuilt whenever the menu is loaded again,
        /// e.g. in another language.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            _menu = StateModel.Menu;
            _menu.MenuRefreshed += OnMenuRefreshed;
            await new OperationLoadMenu(_menu) { ShowActivityIndicator = true }.ExecuteAsync();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            if (viewFinishing && _menu != null)
            {
                _menu.MenuRefreshed -= OnMenuRefreshed;
            }
        }

        private void OnMenuRefreshed(object sender, EventArgs e)
        {
            MenuList = CommandMenuNavigation.ListItems(_menu, MenuItemType.PreLogin, _navigationService);
        }
    }
}
