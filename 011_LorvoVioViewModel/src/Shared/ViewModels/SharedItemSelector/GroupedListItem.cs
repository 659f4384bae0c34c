using System.Collections.Generic;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// The entries of a grouped selector under one heading.
    /// </summary>
    public class GroupedListItem : List<ListItem>
    {
        /// <summary>
        /// The heading of the group, e.g. the first letter its entries share.
        /// </summary>
        public string Name { get; }

        public GroupedListItem(string name, IEnumerable<ListItem> items) : base(items)
        {
            Name = name;
        }
    }
}
