namespace LorvoVio.Model.Enums
{
    /// <summary>
    /// The navigation bar a page is shown with.
    /// </summary>
    public enum PresentationStyle
    {
        PrimaryNavigationBar,

        PrimaryNavigationBarNoBackButton
    }
}
