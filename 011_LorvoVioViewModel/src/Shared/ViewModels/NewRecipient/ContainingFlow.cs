namespace LorvoVio.ViewModel.Shared.ViewModels.NewRecipient
{
    /// <summary>
    /// Internal enum used to determine the containing parent flow so the right endpoint can be used
    /// </summary>
    public enum ContainingFlow
    {
        /// <summary>
        /// This value picks which endpoint the new-recipient steps call, so adding a member needs
        /// an endpoint for it.
        /// </summary>
        OnceOff,
        AddRecipient
    }
}
