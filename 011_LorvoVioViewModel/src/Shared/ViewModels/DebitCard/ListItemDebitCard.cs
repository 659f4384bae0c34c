namespace LorvoVio.ViewModel.Shared.ViewModels.DebitCard
{
    /// <summary>
    /// One debit card of the card list; choosing it opens the card's screen.
    /// </summary>
    public class ListItemDebitCard : LorvoVio.ViewModel.ViewModels.ListItemBankCard
    {
        public Model.DebitCard.DebitCard DebitCard { get; }

        public ListItemDebitCard(Model.DebitCard.DebitCard debitCard) : base(debitCard)
        {
            DebitCard = debitCard;
        }
    }
}
