namespace LorvoVio.Presentation.Attributes
{
    /// <summary>
    /// The navigation bar a page is shown with. Pages name it through PresentationStyleAttribute,
    /// either as this value or as its name.
    /// </summary>
    public enum PresentationStyle
    {
        PrimaryNavigationBar,
        PrimaryNavigationBarNoBackButton,
        SecondaryNavigationBar,
        SecondaryNavigationBarNoBackButton,
        SecondaryNavigationBarDarkMasala,
        TertiaryNavigationBar,
        DarkRedTertiaryNavigationBar,
        SuccessNavigationBar,
        LoginNavigationBar,
        CalmLuxuryNavigationBar,
        AuthorisationNavigationBar
    }
}
