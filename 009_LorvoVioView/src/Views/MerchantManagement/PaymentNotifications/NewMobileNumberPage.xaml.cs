/*
 * Code-behind for a page bound to its view model, with the attribute naming its presentation
 * style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.NewMobileNumber;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.MerchantManagement.PaymentNotifications
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class NewMobileNumberPage : MvxContentPage<NewMobileNumberViewModel>
    {
        public NewMobileNumberPage()
        {
            // Builds the XAML-declared layout that the bindings use.
            InitializeComponent();
        }
    }
}
