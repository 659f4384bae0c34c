using System;

namespace LorvoVio.ViewModel.ViewModels.Shared.Menu
{
    /// <summary>
    /// Binds a screen to the menu entry whose key it names (Model.Menu.MenuItem.Key), so a menu
    /// or shortcut tap can find the view model to open; a screen that is also a bottom-bar shortcut
    /// ("BB_" key) carries both keys.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class MenuNavigationAttribute : Attribute
    {
        public string MenuKey { get; }

        public MenuNavigationAttribute(string menuKey)
        {
            MenuKey = menuKey;
        }
    }
}
