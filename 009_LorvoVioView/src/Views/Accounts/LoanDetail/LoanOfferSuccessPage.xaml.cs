/*
 * Shows the loan top-up success screen and blocks going back from it.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupSuccess;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts.LoanDetail
{
    [PresentationStyle("SuccessNavigationBar")]
    public partial class LoanOfferSuccessPage : MvxContentPage<LoanTopupSuccessViewModel>
    {
        public LoanOfferSuccessPage()
        {
            InitializeComponent();

			// The navigation bar back button is hidden on Android only.
			if (Device.RuntimePlatform == Device.Android)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
		}

        protected override bool OnBackButtonPressed()
        {
            // Returning true marks the hardware back press as handled, so it never pops this page.
            return true;
        }
    }
}
