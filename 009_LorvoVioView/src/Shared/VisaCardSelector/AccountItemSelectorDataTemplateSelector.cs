/*
 * Picks the list row template for the account selector: items wrapping a transactional account get
 * AccountItemTemplate, and all other items get CardItemDetailTemplate.
 */
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.VisaCardSelector;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.VisaCardSelector
{
    public class AccountItemSelectorDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate AccountItemTemplate { get; set; }
        public DataTemplate CardItemDetailTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var objAsListItemAccount = item as ListItemAccount;

            // The as-cast gives null for null or non-ListItemAccount items, so they get the card
            // template. An unset template property makes this return null.
            if (objAsListItemAccount != null && objAsListItemAccount.Account is AccountTransactional)
                return AccountItemTemplate;
            else
                return CardItemDetailTemplate;
        }
    }
}
