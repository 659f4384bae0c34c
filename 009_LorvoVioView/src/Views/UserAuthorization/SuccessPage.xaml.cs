/*
 * Displays the page bound to SuccessViewModel and blocks back navigation from it.
 */
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Success;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.UserAuthorization
{
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
            // The navigation-bar back button is hidden only on Android; other platforms keep it.
            if (Device.RuntimePlatform == Device.Android)
                NavigationPage.SetHasBackButton(this, false);
        }

        /// <summary>
        /// Returning true consumes the hardware back press, so the page stays open.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
