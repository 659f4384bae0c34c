/*
 * Shows the credit limit increase success page and keeps the user from going back from it.
 */
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseSuccess;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseSuccess
{
    public partial class CreditLimitIncreaseSuccessPage : MvxContentPage<CreditLimitIncreaseSuccessViewModel>
    {
        public CreditLimitIncreaseSuccessPage()
        {
            InitializeComponent();
            // Only on Android is the navigation bar's back button hidden; other platforms keep
            // theirs.
            if (Device.RuntimePlatform == Device.Android)
                NavigationPage.SetHasBackButton(this, false);
        }
        /// <summary>
        /// Returning true marks the hardware back press as handled, so the page is not popped.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
