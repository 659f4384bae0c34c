namespace LorvoVio.ViewModel
{
    /// <summary>
    /// How the app presents a view-model notification.
    /// </summary>
    public enum InfoNotificationType
    {
        /// <summary>
        /// Shown to the user in an information alert.
        /// </summary>
        InfoDisplayAlert
    }
}
