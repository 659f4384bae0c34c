namespace LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector
{
    /// <summary>
    /// One entry of a selector: the text shown, an optional second line, and the object the entry
    /// stands for in Tag, which is what the caller reads back from the chosen entry.
    /// </summary>
    public class ListItem
    {
        public string Label { get; }
        public object Tag { get; }
        public string Detail { get; }

        /// <summary>
        /// A disabled entry is shown greyed out and cannot be chosen; entries start enabled.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public ListItem(string label, object tag, string detail = "")
        {
            Label = label;
            Tag = tag;
            Detail = detail;
        }

        /// <summary>
        /// A form field holding the entry shows its label.
        /// </summary>
        public override string ToString() => Label;
    }
}
