/*
 * Code-behind for an MvvmCross content page bound to ManageLimitsViewModel and shown with the
 * PrimaryNavigationBar presentation style.
 */
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.DebitCard.ManageLimits;
using MvvmCross.Forms.Views;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.DebitCard
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class DebitCardManageLimitsPage : MvxContentPage<ManageLimitsViewModel>
    {
        public DebitCardManageLimitsPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before the page is
            // bound or displayed.
            InitializeComponent();
        }
    }
}
