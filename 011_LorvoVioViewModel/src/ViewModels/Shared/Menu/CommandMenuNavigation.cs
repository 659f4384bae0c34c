using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using LorvoVio.Presentation.Executables;
using LorvoVio.Model.Menu;
using LorvoVio.ViewModel.Shared;
using MvvmCross.Navigation;
using MenuItem = LorvoVio.Model.Menu.MenuItem;

namespace LorvoVio.ViewModel.ViewModels.Shared.Menu
{
    /// <summary>
    /// Opens the screen whose view model carries the menu item's key in [MenuNavigation]. An item
    /// that no view model carries cannot execute, so tapping it does nothing.
    /// </summary>
    public class CommandMenuNavigation : CommandBaseAsynchronous
    {
        private static readonly MethodInfo Navigate = typeof(IMvxNavigationService).GetMethods()
            .Single(method => method.Name == nameof(IMvxNavigationService.Navigate) && method.GetGenericArguments().Length == 1);

        private readonly IMvxNavigationService _navigationService;
        private readonly Type _viewModelType;

        public CommandMenuNavigation(IMvxNavigationService navigationService, MenuItem menuItem) : base(menuItem.Label)
        {
            _navigationService = navigationService;
            _viewModelType = FindViewModel(menuItem.Key);
        }

        /// <summary>
        /// The menu's items of one kind as list items, each opening its screen when tapped.
        /// </summary>
        public static List<ShortcutListItem> ListItems(Model.Menu.Menu menu, MenuItemType type, IMvxNavigationService navigationService)
        {
            return menu.GetMenu()
                .Where(item => item.Type == type)
                .Select((item, index) => new ShortcutListItem(item.Label, new CommandMenuNavigation(navigationService, item), item, item.Icon, index))
                .ToList();
        }

        /// <summary>
        /// The view model of this assembly marked with the key, or null.
        /// </summary>
        public static Type FindViewModel(string menuKey)
        {
            return typeof(CommandMenuNavigation).Assembly.GetTypes()
                .FirstOrDefault(type => type.GetCustomAttributes<MenuNavigationAttribute>().Any(attribute => attribute.MenuKey == menuKey));
        }

        protected override bool? IsEnabledOverride(object parameter)
        {
            return _viewModelType == null ? false : (bool?)null;
        }

        /// <summary>
        /// Opens the view model without a parameter.
        /// </summary>
        public override Task ExecuteImplementationAsync(object parameter)
        {
            return (Task)Navigate.MakeGenericMethod(_viewModelType).Invoke(_navigationService, new object[] { null, CancellationToken.None });
        }
    }
}
