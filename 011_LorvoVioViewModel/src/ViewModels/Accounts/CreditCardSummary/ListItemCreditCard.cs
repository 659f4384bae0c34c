namespace LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary
{
    /// <summary>
    /// One credit card of a card list.
    /// </summary>
    public class ListItemCreditCard : ListItemBankCard
    {
        public Model.CreditCard.CreditCard CreditCard { get; }

        public ListItemCreditCard(Model.CreditCard.CreditCard creditCard) : base(creditCard)
        {
            CreditCard = creditCard;
        }
    }
}
