/*
 * An MvvmCross Forms content page typed to SavedQRViewModel and tagged with the
 * PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.CustomerQRGeneration.SavedQR;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.CustomerQRGeneration
{
    [PresentationStyle("PrimaryNavigationBar")]
    
    public partial class SavedQRPage : MvxContentPage<SavedQRViewModel>
    {
        public SavedQRPage()
        {
            // Builds the controls declared in the paired XAML file, so it must run before any of
            // them are used.
            InitializeComponent();
        }
    }
}
