/*
 * Chooses a row template for each item in a list. A ListItemAccount whose IsQRRegistered flag is
 * true gets RegisteredAccountTemplate, and every other item gets NotRegisteredAccountTemplate,
 * including unregistered accounts and items of other types.
 */
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Landing;
using MvvmCross.Logging;
using Xamarin.Forms;
using Xamarin.Forms.StyleSheets;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.CustomerQRGeneration
{
    public class DataTemplateForLandingPage : DataTemplateSelector
    {            
        public DataTemplate RegisteredAccountTemplate { get; set; }
        public DataTemplate NotRegisteredAccountTemplate { get; set; } 

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is ListItemAccount item1)
            {
                if (!item1.IsQRRegistered)
                {
                    return NotRegisteredAccountTemplate;
                }

                return RegisteredAccountTemplate;
            }
            
            // A null item fails the type test too, so it also ends up here. If this property was
            // never set, the selector returns null.
            return NotRegisteredAccountTemplate;
        }

    }
}
