/*
 * Chooses the template for a card item in a list by the item's runtime type: credit-card items get
 * CreditCardDataTemplate and debit-card items get DebitCardDataTemplate.
 */
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    public class BankCardDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate DebitCardDataTemplate { get; set; }

        public DataTemplate CreditCardDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ListItemCreditCard)
            {
                return CreditCardDataTemplate;
            }

            if (item is ListItemDebitCard)
            {
                return DebitCardDataTemplate;
            }

            // Any other item type throws, so every bound item must be one of these two.
            throw new System.NotImplementedException();
        }
    }
}
