namespace LorvoVio.ViewModel.Shared.ViewModels
{
    /// <summary>
    /// The card scheme, which picks the card's picture.
    /// </summary>
    public enum BankCardBrand
    {
        Unknown,
        Visa,
        Mastercard
    }
}
