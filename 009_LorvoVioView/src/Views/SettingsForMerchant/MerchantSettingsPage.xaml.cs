/*
 * Code-behind for a Xamarin.Forms page bound to MerchantSettingsViewModel, which MvvmCross
 * presents as a tab with the "tab_settings" icon, not wrapped in a navigation page and with
 * NoHistory set.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.MerchantSettings;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LorvoVio.View.Views.SettingsForMerchant
{
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_settings")]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class MerchantSettingsPage : MvxContentPage<MerchantSettingsViewModel>
    {
        public MerchantSettingsPage()
        {
            // Loads the layout defined in the page's XAML, which must happen before any element
            // named in that XAML is used.
            InitializeComponent();
        }
    }
}
