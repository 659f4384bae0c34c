using LorvoVio.ViewModel.ViewModels.TransactionAuthorisation;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.View.Controls.Styles;
using LorvoVio.View.Resources;

namespace LorvoVio.View.Views.TransactionAuthorisation
{
    /// <summary>
    /// The transaction authorisation success page upon completion of the process.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();

            if (Device.RuntimePlatform == Device.Android)
            {
                NavigationPage.SetHasBackButton(this, false);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var styles = new ControlStyles();

            // The page Style reads GradientSuccessPageStyle as a DynamicResource, so setting it
            // here restyles the page; only a rejection gets the failure gradient.
            Resources["GradientSuccessPageStyle"] = ViewModel.TransactionAuthorisationType != TransactionAuthorisationType.Rejection
                ? styles["GradientSuccessPage"]
                : styles["GradientFailurePage"];
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back press, so it never leaves this page.
            return true;
        }
    }
}
