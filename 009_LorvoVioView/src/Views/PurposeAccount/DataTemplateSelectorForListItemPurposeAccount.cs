using LorvoVio.ViewModel.ViewModels.PurposeAccount;
using Xamarin.Forms;

namespace LorvoVio.View.Views.PurposeAccount
{
    /// <summary>
    /// Picks a goal row's layout: the second template for a detail row (ListItemGoalDetails with
    /// IsDetail), the first for any other row.
    /// </summary>
    public class DataTemplateSelectorForListItemPurposeAccount : DataTemplateSelector
    {
        private readonly DataTemplate _template;
        private readonly DataTemplate _detailTemplate;

        public DataTemplateSelectorForListItemPurposeAccount(DataTemplate template, DataTemplate detailTemplate)
        {
            _template = template;
            _detailTemplate = detailTemplate;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return item is ListItemGoalDetails goalDetails && goalDetails.IsDetail ? _detailTemplate : _template;
        }
    }
}
