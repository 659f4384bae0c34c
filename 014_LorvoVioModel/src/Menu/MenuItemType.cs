namespace LorvoVio.Model.Menu
{
    public enum MenuItemType
    {
        /// <summary>
        /// PostLoginLeft is the default value.
        /// </summary>
        PostLoginLeft,

        PreLogin,

        PostLoginBottom
    }
}
