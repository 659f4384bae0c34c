/*
 * Success screen bound to SuccessViewModel that keeps the user from going back.
 */
using LorvoVio.ViewModel.ViewModels.TransactionLimitManagement.Success;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LorvoVio.View.Views.TransactionLimitManagement
{
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();

            // Hides the navigation-bar back arrow on Android only.
            if (Device.RuntimePlatform == Device.Android) NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so the page stays.
            return true;
        }
    }
}
