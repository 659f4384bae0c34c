using System;

namespace LorvoVio.Model.Menu
{
    /// <summary>
    /// A single entry shown in the app menu. Icon and Key mirror the bundled render data; GroupId
    /// only has meaning for a "More" entry.
    /// </summary>
    public class MenuItem
    {
        /// <summary>
        /// Gets the description of the menu item.
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Gets the type of the menu item.
        /// </summary>
        public MenuItemType Type { get; set; }

        /// <summary>
        /// Gets the file path of the menu item's icon.
        /// </summary>
        public string Icon { get; set; }

        ///<summary>
        /// Gets the key specific to each individual menu item
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Applicable when the item is a "More" button
        /// Specifies which subset of MenuItems should be displayed when the user presses the "More..." menu item
        /// </summary>
        public int GroupId { get; set; }
    }
}
