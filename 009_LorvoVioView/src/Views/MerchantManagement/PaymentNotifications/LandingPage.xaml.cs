/*
 * Code-behind for an MvvmCross Forms page bound to LandingViewModel, marked with the
 * PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.PaymentNotifications.Landing;
using MvvmCross.Forms.Views;
using Xamarin.Forms.PlatformConfiguration;

namespace LorvoVio.View.Views.MerchantManagement.PaymentNotifications
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class LandingPage : MvxContentPage<LandingViewModel>
    {
        public LandingPage()
        {
            // Builds the elements declared in the page's XAML; nothing should touch them before
            // this call.
            InitializeComponent();
        }
    }
}
