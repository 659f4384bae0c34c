using LorvoVio.ViewModel.ViewModels.Accounts;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    /// <summary>
    /// The first group's heading carries the balance toggle; the others are plain.
    /// </summary>
    public class DataTemplateSelectorAccountCardGroupHeader : DataTemplateSelector
    {
        public DataTemplate FirstRowTemplate { get; set; }

        public DataTemplate OtherRowTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (item as AccountTypeGroup)?.IsFirstGroup == true ? FirstRowTemplate : OtherRowTemplate;
        }
    }
}
