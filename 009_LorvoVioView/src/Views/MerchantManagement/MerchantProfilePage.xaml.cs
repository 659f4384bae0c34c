/*
 * Xamarin.Forms code-behind for an MvvmCross page typed to MerchantProfileViewModel, tagged with a
 * "PrimaryNavigationBar" presentation style.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.MerchantProfile;

namespace LorvoVio.View.Views.MerchantManagement
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class MerchantProfilePage : MvxContentPage<MerchantProfileViewModel>
    {
        /// <summary>
        /// InitializeComponent loads the page's XAML, so named controls exist only after it runs.
        /// </summary>
        public MerchantProfilePage() => InitializeComponent();
    }
}
