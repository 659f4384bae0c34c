/*
 * Keeps the user on this modal page for the information view model: the hardware back button is
 * swallowed, Android's navigation back button is hidden, and the main page's side-menu swipe is
 * disabled.
 */
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.Information;
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.CustomerQRGeneration
{
    [PresentationStyle("PrimaryNavigationBar")]
    [MvxModalPresentation(WrapInNavigationPage = false)]
    public partial class InformationPage : MvxContentPage<InformationViewModel>
    {
        public InformationPage()
        {
            InitializeComponent();
            // A null image name leads to the hiding branch.
            DisableBackButtonFunction(this, Application.Current.MainPage, backButtonImageName: null);
        }
        /// <summary>
        /// Returning true marks the hardware back press as handled, so it does not pop the page.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;

        private void DisableBackButtonFunction(
            Page currentPage,
            Page mainPage,
            string backButtonImageName)
        {
            // Any non-blank name skips hiding and leaves the back button shown.
            if (string.IsNullOrWhiteSpace(backButtonImageName))
            {
                //Hide back button for Android
                if(Device.RuntimePlatform == "Android")
                    NavigationPage.SetHasBackButton(currentPage, false);
            }

            //Disable swipe for left menu calling
            if (mainPage is MasterDetailPage masterDetailPage)
                masterDetailPage.IsGestureEnabled = false;
        }
    }
}
