namespace LorvoVio.ViewModel.Shared.ViewModels
{
    /// <summary>
    /// The state of a bank card as the card screens show it.
    /// </summary>
    public enum CardStatus
    {
        Unknown,
        Active,
        Inactive,
        Cancelled
    }
}
