/*
 * Xamarin.Forms page that MvvmCross binds to MerchantActivationViewModel, tagged with the
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantActivation;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MerchantManagement
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class MerchantActivationPage : MvxContentPage<MerchantActivationViewModel>
    {
        public MerchantActivationPage()
        {
            // Loads the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
