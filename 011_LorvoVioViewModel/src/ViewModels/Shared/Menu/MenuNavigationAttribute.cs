using System;

namespace LorvoVio.ViewModel.ViewModels.Shared.Menu
{
    /// <summary>
    /// Binds a screen to the menu entry whose key it names (Model.Menu.MenuItem.Key), so a menu
    /// or shortcut tap can find the view model to open.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class MenuNavigationAttribute : Attribute
    {
        public string MenuKey { get; }

        public MenuNavigationAttribute(string menuKey)
        {
            MenuKey = menuKey;
        }
    }
}
