/*
 * Builds the app's menu from the gateway's menu response: the pre-login, post-login left and
 * post-login bottom lists are flattened, in that order, into one list of MenuItem tagged with
 * their MenuItemType. Items with no local render information are dropped, and the rest get an icon
 * and, for left items, a group id. LoadMenu fetches the response itself, while ReplaceMenu takes
 * one already in hand. Both go through GenerateMenuItemsList, which replaces the list and
 * ExploreItems, sets MenuRetrieved and raises MenuRefreshed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Services;

namespace LorvoVio.Model.Menu
{
    public class Menu
    {
        /// <summary>
        /// Null until the first load or replace; each regeneration assigns a new list, so a list
        /// returned earlier by GetMenu keeps the old items.
        /// </summary>
        private List<MenuItem> _menuItems;

        public event EventHandler MenuRefreshed;

        public bool MenuRetrieved { get; private set; }

        public List<ExploreItem> ExploreItems { get; private set; }
        
        public async Task<List<MenuItem>> LoadMenu()
        {
            var response = await StateGatewayClient.DependencyContainer.Resolve<IMenu>().GetMenu(new MenuRequest());
            // response.Content is used without a null check, so the gateway call must return
            // content.
            GenerateMenuItemsList(response.Content);
            // Returns the list just built, which is the same instance GetMenu returns until the
            // next refresh.
            return GetMenu();
        }

        public void ReplaceMenu(MenuResponse menu)
        {
            GenerateMenuItemsList(menu);
        }

        public List<MenuItem> GetMenu()
        {
            return _menuItems;
        }
        
        private void GenerateMenuItemsList(MenuResponse menus)
        {
            _menuItems = new List<MenuItem>();

            // ExploreItems takes the response's HtmlFeedsLst unchanged, with no filtering or
            // mapping.
            ExploreItems = menus.HtmlFeedsLst;
           
            AddItemsToMenu(menus.PreLoginLst, MenuItemType.PreLogin, _menuItems);
            AddItemsToMenu(menus.PostLoginLeftLst, MenuItemType.PostLoginLeft, _menuItems);
            AddItemsToMenu(menus.PostLoginBottomLst, MenuItemType.PostLoginBottom, _menuItems);
            
            // Filtering runs only after all three lists are added, so one pass covers every item
            // regardless of its source list.
            SetMenuRenderInformation(_menuItems);
            MenuRetrieved = true;

            // Raised after MenuRetrieved is set, so handlers already see the flag as true.
            MenuRefreshed?.Invoke(this, EventArgs.Empty);
        }

        private void AddItemsToMenu(IList<Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto.Menu.MenuItem> gatewayMenuItems, MenuItemType menuItemType, List<MenuItem> combinedMenuItems)
        {
            // A null or empty gateway list adds nothing, and the other lists are still processed.
            if (!gatewayMenuItems.IsNullOrEmpty())
            {
                foreach (var menuItem in gatewayMenuItems)
                {
                    combinedMenuItems.Add(new MenuItem()
                    {
                        Key = menuItem.TypKey,
                        Label = menuItem.TypLabl,
                        Type = menuItemType
                    });
                }
            }
        }

        private void SetMenuRenderInformation(List<MenuItem> combinedMenuItems)
        {
            var menuRenderInfo = new MenuItemRenderInformationCollection();
            // Render information is loaded afresh on every regeneration rather than cached.
            menuRenderInfo.Load();

            // Removals are collected first because removing from a List while a foreach enumerates
            // it throws InvalidOperationException.
            var toRemove = new List<MenuItem>();
            foreach (var menuItem in combinedMenuItems)
            {
                var information = menuRenderInfo.GetRenderInformationForMenuItem(menuItem.Key);
                if (information != null)
                {
                    menuItem.Icon = information.Icon;

                    if (menuItem.Type == MenuItemType.PostLoginLeft)
                    {
                        // GroupId is set only for PostLoginLeft items with a non-null
                        // MorePageGroupId, so other items keep their default GroupId.
                        if (information.MorePageGroupId != null)
                            menuItem.GroupId = (int)information.MorePageGroupId;
                    }
                }
                else
                {
                    toRemove.Add(menuItem);
                }
            }

            foreach (var menuItem in toRemove)
            {
                combinedMenuItems.Remove(menuItem);
            }
        }
    }
}
