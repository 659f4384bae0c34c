/*
 * Looks at a ListItemAccount's fields in a fixed order: a goal summary first, then a credit card
 * offer, and otherwise the account layout.
 */
using LorvoVio.ViewModel.ViewModels.Accounts;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    /// <summary>
    /// A card of the goals, of a credit card offer, or of an account.
    /// </summary>
    public class DataTemplateSelectorAccountCardItem : DataTemplateSelector
    {
        public DataTemplate OtherRowTemplate { get; set; }

        public DataTemplate PromotionalRowTemplate { get; set; }

        public DataTemplate SavingGoalRowTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var listItemAccount = item as ListItemAccount;
            // An item holding both a goal summary and an offer gets the goal template, because
            // this check runs first.
            if (listItemAccount?.PurposeAccountSummary != null)
            {
                return SavingGoalRowTemplate;
            }

            // Anything that is not a ListItemAccount becomes null after the cast and falls through
            // to OtherRowTemplate.
            return listItemAccount?.CreditCardOffer != null ? PromotionalRowTemplate : OtherRowTemplate;
        }
    }
}
