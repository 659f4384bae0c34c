namespace LorvoVio.Presentation.Recipients
{
    /// <summary>
    /// One row of the recipients list: the recipient's name, a line under it, and the recipient
    /// itself in Tag for the command the row runs.
    /// </summary>
    public class ListItemRecipient
    {
        public string Title { get; }

        public string Subtitle { get; }

        public object Tag { get; }

        /// <summary>
        /// The row's image. When blank, the list fills in its own icon.
        /// </summary>
        public string ImageName { get; set; }

        /// <summary>
        /// The position of the row across all groups, set by the list.
        /// </summary>
        public int Index { get; set; }

        public ListItemRecipient(string title, string subtitle, object tag, string imageName = null)
        {
            Title = title;
            Subtitle = subtitle;
            Tag = tag;
            ImageName = imageName;
        }
    }
}
