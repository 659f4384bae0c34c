/*
 * Shows the one-time-password view model as a modal page inside a navigation page, with back
 * navigation blocked.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.OneTimePassword;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.OneTimePassword
{
    [MvxModalPresentation(WrapInNavigationPage = true)]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class OneTimePasswordPage : MvxContentPage<OneTimePasswordViewModel>
    {
        public OneTimePasswordPage()
        {
            InitializeComponent();

            // On Android only, hides the navigation bar's back arrow; the hardware back button is
            // handled separately below.
            if (Device.RuntimePlatform == Device.Android)
                NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Returning true marks the back press as handled, so it does not pop this modal page.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
