using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.Selectors
{
    public class SharedItemSelectorDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ListItemTemplate { get; set; }
        public DataTemplate ListItemDetailTemplate { get; set; }
        public DataTemplate ListItemExtendedDetailTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Tested before ListItem so credit-card own-payment entries get the extended layout;
            // if ListItemCreditCardOwnPayment derives from ListItem, swapping the order would send
            // them to the detail layout.
            if (item is ListItemCreditCardOwnPayment)
            {
                return ListItemExtendedDetailTemplate;
            }

            if (item is ListItem listItem)
            {
                // Null, empty or whitespace-only detail text gets the plain layout.
                if (string.IsNullOrWhiteSpace(listItem.Detail))
                {
                    return ListItemTemplate;
                }

                return ListItemDetailTemplate;
            }

            // Any other item, including null, falls back to the plain layout.
            return ListItemTemplate;
        }
    }
}
