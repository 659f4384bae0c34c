/*
 * Builds the transact tab's shortcut list from the shared menu in StateModel. Initialize
 * subscribes to the menu's refresh event and runs the handler once straight away. A menu already
 * retrieved therefore fills the list at once, and each later refresh rebuilds it. The handler does
 * nothing while MenuRetrieved is false, and ViewDestroy unsubscribes only when the view is
 * finishing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LorvoVio.Model;
using LorvoVio.Model.Menu;
using LorvoVio.ViewModel.Shared;
using LorvoVio.ViewModel.ViewModels.Shared.Menu;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace LorvoVio.ViewModel.ViewModels.TransactionShortcuts
{
    /// <summary>
    /// The landing's transact tab: the bottom bar's shortcuts of the bank's menu, each opening the
    /// screen that carries its key.
    /// </summary>
    public class TransactionsViewModel : MvxViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private Menu _menu;
        private List<ShortcutListItem> _shortcutItems;

        public string Title => Resources.ViewModelResources.TransactionsPageTitle;

        public List<ShortcutListItem> ShortcutItems
        {
            get => _shortcutItems;
            private set => SetProperty(ref _shortcutItems, value);
        }

        public TransactionsViewModel(IMvxNavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            _menu = StateModel.Menu;
            _menu.MenuRefreshed += OnMenuRefreshed;
            OnMenuRefreshed(_menu, EventArgs.Empty);
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // The list keeps updating while the view is only hidden. A null _menu means Initialize
            // never ran and nothing was subscribed.
            if (viewFinishing && _menu != null)
            {
                _menu.MenuRefreshed -= OnMenuRefreshed;
            }
        }

        private void OnMenuRefreshed(object sender, EventArgs e)
        {
            if (_menu.MenuRetrieved)
            {
                // The whole list is replaced, so bindings see one property change per refresh.
                ShortcutItems = CommandMenuNavigation.ListItems(_menu, MenuItemType.FeatureOff, _navigationService);
            }
        }
    }
}
