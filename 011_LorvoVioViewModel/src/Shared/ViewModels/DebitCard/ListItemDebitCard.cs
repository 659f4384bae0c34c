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

        /// <summary>
        /// The card as the card selector shows it: the name on it and its number in groups of four.
        /// </summary>
        public string CardDescription => CardHolder;

        public string CardNumber => UtilitiesBankCard.FormatCardNumber(MaskedCardNumber);
    }
}
