namespace LorvoVio.Presentation.Recipients
{
    /// <summary>
    /// Decides which recipients the list shows for the text typed in its search bar.
    /// </summary>
    public interface IRecipientsListFilter
    {
        void SetFilter(string filter);

        bool IncludeItemInList(ListItemRecipient recipient);
    }
}
