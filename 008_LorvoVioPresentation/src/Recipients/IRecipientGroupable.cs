using System.Collections.Generic;

namespace LorvoVio.Presentation.Recipients
{
    /// <summary>
    /// A view model that shows its recipients grouped.
    /// </summary>
    public interface IRecipientGroupable
    {
        List<ListItemRecipientGroup> Recipients { get; set; }
    }
}
