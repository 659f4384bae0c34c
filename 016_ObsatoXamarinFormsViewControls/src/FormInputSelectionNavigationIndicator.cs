namespace Obsato.Xamarin.Forms.View.Controls
{
    /// <summary>
    /// The sign at the end of a selection input that tells what a tap does. Button shows none: the
    /// whole input is the button.
    /// </summary>
    public enum FormInputSelectionNavigationIndicator
    {
        Chevron,
        Arrow,
        Dropdown,
        GreaterThan,
        Button,

        /// <summary>
        /// A small grey chevron.
        /// </summary>
        ShowAsGraySmall,
        Search,

        /// <summary>
        /// No indicator.
        /// </summary>
        None
    }
}
