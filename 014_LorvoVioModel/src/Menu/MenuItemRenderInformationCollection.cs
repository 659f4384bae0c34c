/*
 * Loads menu item icons and More-group ids from a JSON resource and looks them up by key. Load
 * must run first. Duplicate keys make ToDictionary throw, and an unknown key returns null.
 */
using LorvoVio.Model.Internals;
using System.Collections.Generic;
using System.Linq;

namespace LorvoVio.Model.Menu
{
    internal class MenuItemRenderInformationCollection
    {
        private Dictionary<string, MenuItemRenderInformation> _menuItemRenderInformationDictionary;

        public void Load()
        {
            var menuItemRenderInformationList = AssemblyResources.GetObjectFromResourcePath<List<MenuItemRenderInformation>>("LorvoVio.Model.Menu.MenuItemRenderInformationCollection.json");

            _menuItemRenderInformationDictionary = menuItemRenderInformationList.ToDictionary(item=>item.Key, item=>item);
        }

        /// <summary>
        /// A null key throws ArgumentNullException from TryGetValue.
        /// </summary>
        public MenuItemRenderInformation GetRenderInformationForMenuItem(string menuItemKey)
        {
            MenuItemRenderInformation menuItemRenderInformation;
            _menuItemRenderInformationDictionary.TryGetValue(menuItemKey, out menuItemRenderInformation);

            return menuItemRenderInformation;
        }
    }
}
