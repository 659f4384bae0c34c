using System;

namespace LorvoVio.Presentation.Recipients
{
    /// <summary>
    /// Keeps the recipients whose title or subtitle contains the search text, ignoring case and
    /// the spaces around it. A blank search keeps every recipient.
    /// </summary>
    public class DefaultRecipientsListFilter : IRecipientsListFilter
    {
        private string _filter;

        public void SetFilter(string filter)
        {
            _filter = filter?.Trim();
        }

        public bool IncludeItemInList(ListItemRecipient recipient)
        {
            if (string.IsNullOrEmpty(_filter))
            {
                return true;
            }

            return Contains(recipient?.Title) || Contains(recipient?.Subtitle);
        }

        private bool Contains(string text) =>
            text != null && text.IndexOf(_filter, StringComparison.CurrentCultureIgnoreCase) >= 0;
    }
}
