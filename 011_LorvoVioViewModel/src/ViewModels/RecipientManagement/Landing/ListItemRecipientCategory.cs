using LorvoVio.Model;

namespace LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing
{
    /// <summary>
    /// One kind of recipient the customer can add; Id is the bank's key for it (e.g. "IAC").
    /// </summary>
    public class ListItemRecipientCategory
    {
        public RecipientCategory RecipientCategory { get; }
        public string Id => RecipientCategory.Key;
        public string Label => RecipientCategory.Label;

        public ListItemRecipientCategory(RecipientCategory recipientCategory)
        {
            RecipientCategory = recipientCategory;
        }
    }
}
