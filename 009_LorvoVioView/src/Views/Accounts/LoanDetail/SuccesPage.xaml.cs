/*
 * Shows the loan top-up success view model and keeps the user from leaving by going back, hiding
 * the Android navigation back arrow and ignoring the hardware back button.
 */
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupSuccess;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace LorvoVio.View.Views.Accounts.LoanDetail
{
    public partial class SuccesPage : MvxContentPage<LoanTopupSuccessViewModel>
    {
        public SuccesPage()
        {
            InitializeComponent();

            //Remove android back button for success page
            if (Device.RuntimePlatform == Device.Android)
                NavigationPage.SetHasBackButton(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the back press as handled, so the page stays on the navigation
            // stack on every platform.
            return true;
        }
    }
}
