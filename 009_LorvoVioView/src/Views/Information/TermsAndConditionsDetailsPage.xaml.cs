/*
 * Loads the view model's terms and conditions address into a web view once the binding context is
 * set. On Android the address goes through an embedded online document viewer so that PDF files
 * display; other platforms load the address directly.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditionsDetails;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Information
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class TermsAndConditionsDetailsPage : MvxContentPage<TermsAndConditionsDetailsViewModel>
    {
        public TermsAndConditionsDetailsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The target address is appended after the trailing url= parameter.
        /// </summary>
        private const string GoogleViewer = "https://drive.google.com/viewerng/viewer?embedded=true&url=";

        /// <summary>
        /// Sets the source here because the view model is read from the binding context when this
        /// handler runs.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            //Workaround for Android not showing PDF's through WebView.

            if (Device.RuntimePlatform == Device.Android)
            {
                var source = $"{GoogleViewer}{ViewModel.TermsAndCondtionURL}";
                TermsAndConditionsWebView.Source = source;
            }
            else
            {
                TermsAndConditionsWebView.Source = ViewModel.TermsAndCondtionURL;
            }
        }

    }
}
