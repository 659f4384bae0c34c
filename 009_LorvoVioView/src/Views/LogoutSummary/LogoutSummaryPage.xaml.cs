/*
 * Shows the logout summary page and blocks every way back out of it. The constructor hides the
 * Android back button and turns off the main flyout's swipe gesture, and the back handler swallows
 * hardware back presses.
 */
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.LogoutSummary
{
    [PresentationStyle(nameof(PresentationStyle.PrimaryNavigationBarNoBackButton))]
    [MvxContentPagePresentation(WrapInNavigationPage = true, NoHistory = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogoutSummaryPage : MvxContentPage<ViewModel.ViewModels.LogoutSummary.LogoutSummaryViewModel>
    {
        public LogoutSummaryPage()
        {
            InitializeComponent();
            DisableBackButtonFunction(this, Application.Current.MainPage);
        }

        #region Overidden methods
        /// <summary>
        /// Returning true marks the press as handled, so Xamarin.Forms does no back navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
        #endregion

        #region Private  Methods

        private void DisableBackButtonFunction(Page currentPage, Page mainPage, string backButtonImageName = null)
        {
            // The constructor passes no image name, so this branch always runs there.
            if (string.IsNullOrWhiteSpace(backButtonImageName))
            {
                if (Device.RuntimePlatform == Device.Android)
                {
                    NavigationPage.SetHasBackButton(currentPage, false);
                }
            }

            // Any main page that is not a FlyoutPage is left unchanged.
            if (mainPage is FlyoutPage fp) fp.IsGestureEnabled = false;
        }
        #endregion
    }
}
