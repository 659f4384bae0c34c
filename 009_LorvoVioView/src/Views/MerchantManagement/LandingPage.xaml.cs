/*
 * Defines a Xamarin.Forms page whose layout comes from XAML, typed through MvvmCross to
 * LandingViewModel and tagged with a presentation style name.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Landing;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MerchantManagement
{
    [PresentationStyle("SecondaryNavigationBarDarkMasala")]
    public partial class LandingPage : MvxContentPage<LandingViewModel>
    {
        public LandingPage()
        {
            // Builds the XAML-declared elements, so it must run before any code touches them.
            InitializeComponent();
        }
    }
}
