/*
 * Declares an MvvmCross Xamarin.Forms page typed to ShowQRViewModel and tagged with the
 * PrimaryNavigationBarNoBackButton presentation style; its layout comes from the XAML half of this
 * partial class.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.ShowQR;
using MvvmCross.Forms.Views;
using ZXing.Common;
using Xamarin.Forms;
using PresentationStyleEnum = LorvoVio.Presentation.Attributes.PresentationStyle;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.CustomerQRGeneration
{
    [PresentationStyle(PresentationStyleEnum.PrimaryNavigationBarNoBackButton)]
    public partial class ShowQRPage : MvxContentPage<ShowQRViewModel>
    {
        public ShowQRPage()
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();            
        }
    }
}
