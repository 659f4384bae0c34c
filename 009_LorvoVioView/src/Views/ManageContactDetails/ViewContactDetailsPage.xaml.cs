/*
 * Content page for viewing contact details, typed through MvvmCross to ViewContactDetailsViewModel
 * and tagged with the "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.ManageContactDetails;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.ManageContactDetails
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class ViewContactDetailsPage : MvvmCross.Forms.Views.MvxContentPage<ViewContactDetailsViewModel>
    {
        public ViewContactDetailsPage()
        {
            // Builds the controls declared in the page's XAML; it must run in the constructor
            // before any of those controls are touched.
            InitializeComponent();
        }
    }
}
