using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.Menu;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.MenuPreLogin;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.Features
{
    /// <summary>
    /// The landing's "more" tab: the account holder's name and the bank's post-login menu, each
    /// item opening the screen that carries its key (logging out among them).
    /// </summary>
    public class FeaturesViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private Menu _menu;
        private List<ShortcutListItem> _menuList;

        public string AccountHolderFullName => StateModel.AccountHolder?.FullName;

        public List<ShortcutListItem> MenuList
        {
            get => _menuList;
            private set => SetProperty(ref _menuList, value);
        }

        public FeaturesViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The session's menu holds the post-login items from the start; it is asked for only when
        /// the pre-login shell could not get it.
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            _menu = StateModel.Menu;
            _menu.MenuRefreshed += OnMenuRefreshed;
            if (_menu.MenuRetrieved)
            {
                OnMenuRefreshed(_menu, EventArgs.Empty);
            }
            else
            {
                await new OperationLoadMenu(_menu) { ShowActivityIndicator = true }.ExecuteAsync();
            }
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
            MenuList = CommandMenuNavigation.ListItems(_menu, MenuItemType.PostLoginLeft, _navigationService);
        }
    }
}
