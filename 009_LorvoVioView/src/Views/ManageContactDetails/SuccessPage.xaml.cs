/*
 * Code-behind for the MvvmCross Forms page bound to the contact-details success view model,
 * loading its compiled XAML.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.ManageContactDetails
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : MvxContentPage<ViewModel.ViewModels.ManageContactDetails.SuccessContactDetails.ContactDetailSuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
            // Only Android hides the back button; other platforms keep the default navigation bar.
            if (Device.RuntimePlatform == Device.Android)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }
    }
}
