/*
 * Page bound to SuccessViewModel that blocks back navigation by hiding the Android navigation-bar
 * back button and swallowing hardware back presses.
 */
using LorvoVio.Presentation.NonTransactionalResult;
using LorvoVio.ViewModel.ViewModels.OtpManagement;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.OtpManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
            
            
            // Only Android loses the toolbar back button here.
            if (Device.RuntimePlatform == Device.Android)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the press as handled, so the page is not popped.
            return true;
        }
    }
}
