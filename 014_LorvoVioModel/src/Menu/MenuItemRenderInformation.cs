namespace LorvoVio.Model.Menu
{
    /// <summary>
    /// One record of the bundled render data, matched to a menu item by Key.
    /// </summary>
    internal class MenuItemRenderInformation
    {
        /// <summary>
        /// Gets the key specific to each individual menu item
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets the file path of the menu item's icon.
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Gets the identifier for the page in the "More" group to be navigated to if the user clicks the menu item.
        /// </summary>
        public int? MorePageGroupId { get; set; }
    }
}
