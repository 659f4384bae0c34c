using LorvoVio.Model.ContactUs;
using LorvoVio.ViewModel.ViewModels.Information.ContactUs;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Information
{
    /// <summary>
    /// A number or an e-mail address shows as a link that contacts the bank; any other entry (an
    /// address) as text.
    /// </summary>
    public class ContactUsDataTemplate : DataTemplateSelector
    {
        public DataTemplate ContactNumbersTemplate { get; set; }

        public DataTemplate AddressTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var type = (item as ContactDetail)?.Type;
            return type == CommandContact.NumberType || type == CommandContact.EmailType ? ContactNumbersTemplate : AddressTemplate;
        }
    }
}
