/*
 * MvvmCross content page bound to ContactDetailSuccessViewModel that loads its XAML layout and, on
 * Android only, removes the navigation bar's back button.
 */
using LorvoVio.ViewModel.ViewModels.ManageContactDetails.SuccessContactDetails;
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.ManageContactDetails
{
    [PresentationStyle("SuccessNavigationBar")]
    public partial class ContactDetailSuccessPage : MvxContentPage<ContactDetailSuccessViewModel>
    {
        public ContactDetailSuccessPage()
        {
            InitializeComponent();

            // Other platforms skip this check and keep the default back button.
            if (Device.RuntimePlatform == Device.Android)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }
    }
}
