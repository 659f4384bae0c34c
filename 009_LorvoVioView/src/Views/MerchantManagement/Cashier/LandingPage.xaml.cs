/*
 * Xamarin.Forms page bound to LandingViewModel through MvvmCross, tagged with a
 * "PrimaryNavigationBar" presentation style; its constructor only loads its XAML layout.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Views.MerchantManagement;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class LandingPage : MvxContentPage<LandingViewModel>
    {
        public LandingPage()
        {
            // Builds the controls declared in the companion XAML file; they can't be used before
            // this call.
            InitializeComponent();
        }
    }
}
