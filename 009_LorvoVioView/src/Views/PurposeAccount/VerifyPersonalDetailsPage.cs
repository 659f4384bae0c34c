/*
 * Declares a Xamarin.Forms page that MvvmCross binds to VerifyPersonalDetailsViewModel, tagged
 * with the "PrimaryNavigationBar" presentation style.
 */
#pragma warning disable RCS1036
namespace LorvoVio.View.Views.PurposeAccount
{
    using LorvoVio.Presentation.Attributes;
    using LorvoVio.ViewModel.ViewModels.PurposeAccount.VerifyPersonalDetails;
    using Xamarin.Forms;
    using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
    using MvvmCross.Forms.Views;

    [PresentationStyle("PrimaryNavigationBar")]
    public partial class VerifyPersonalDetailsPage : MvxContentPage<VerifyPersonalDetailsViewModel>
    {
        public VerifyPersonalDetailsPage()
        {
            // Builds the page's markup-defined controls through the generated other half of this
            // partial class.
            InitializeComponent();
        }
    }
}
