/*
 * Fills the tab bar shortcuts from the menu's FeatureOff items and links each one to the view
 * model's tab bar navigation command.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LorvoVio.Model;
using LorvoVio.Model.Menu;
using LorvoVio.ViewModel.Shared;
using LorvoVio.Presentation.Executables;

namespace LorvoVio.ViewModel.ViewModels.Accounts
{
    public class OperationInitializeTabBarItems : OperationBaseSynchronous
    {
        private readonly AccountsViewModel _viewModel;

        public OperationInitializeTabBarItems(AccountsViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public override void ExecuteImplementation(object parameter = null)
        {
            var menu = StateModel.Menu.GetMenu();
            var shortcutItems = new List<ShortcutListItem>();

            var bbShortcuts = menu.Where(s => s.Type == MenuItemType.FeatureOff && s.Key.StartsWith("BB_")).ToList();
            // With 5 items keyed "BB_", all 5 are used. With 3, the first four FeatureOff items of
            // any key are used in menu order instead.
            bbShortcuts = bbShortcuts.Count() >= 4
                ? bbShortcuts : menu.Where(s => s.Type == MenuItemType.FeatureOff).Take(4).ToList();

            for (int i = 0; i < bbShortcuts.Count(); i++)
            {
                var bbShortcut = bbShortcuts[i];
                // The position i is passed to each shortcut to record its slot.
                shortcutItems.Add(new ShortcutListItem(bbShortcut.Label, _viewModel.TabBarNavigationCommand, bbShortcut, bbShortcut.Icon, i));
            }

            _viewModel.ShortcutItems = shortcutItems;
        }
    }
}
