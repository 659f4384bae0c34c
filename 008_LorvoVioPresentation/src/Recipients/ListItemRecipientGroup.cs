using System.Collections.Generic;

namespace LorvoVio.Presentation.Recipients
{
    /// <summary>
    /// The recipients under one heading of the grouped list.
    /// </summary>
    public class ListItemRecipientGroup : List<ListItemRecipient>
    {
        public string Label { get; }

        public ListItemRecipientGroup(string label, List<ListItemRecipient> recipients) : base(recipients ?? new List<ListItemRecipient>())
        {
            Label = label;
        }
    }
}
