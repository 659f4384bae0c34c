using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form
{
    /// <summary>
    /// One way of paying one's own credit card, offered in the item selector with its figure as
    /// the detail (shown in the selector's extended layout); Tag is the CreditCardOwnPaymentType.
    /// </summary>
    public class ListItemCreditCardOwnPayment : ListItem
    {
        public ListItemCreditCardOwnPayment(string label, CreditCardOwnPaymentType ownPaymentType, string detail = "") : base(label, ownPaymentType, detail)
        {
        }
    }
}
