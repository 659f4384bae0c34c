using System.Collections.Generic;

namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// What an item selector shows; the selector closes with the chosen ListItem, or null when
    /// dismissed.
    /// </summary>
    public class ParameterSharedItemSelector
    {
        /// <summary>
        /// ListItem entries, or GroupedListItem groups when IsGrouped is set.
        /// </summary>
        public IEnumerable<object> Items { get; set; }

        public bool IsGrouped { get; set; }

        /// <summary>
        /// A heading above the entries; none is shown when null.
        /// </summary>
        public string HeaderLabel { get; set; }

        /// <summary>
        /// Offers a search box that filters the entries by their label.
        /// </summary>
        public bool AllowSearch { get; set; }
    }
}
