namespace LorvoVio.Model.Menu
{
    public enum MenuItemType
    {
        /// <summary>
        /// PostLoginLeft is the default value.
        /// </summary>
        PostLoginLeft,

        PreLogin,

        PostLoginBottom,

        /// <summary>
        /// Another name for PostLoginBottom: the gateway's bottom bar features, shown as tab bar
        /// shortcuts.
        /// </summary>
        FeatureOff = PostLoginBottom
    }
}
