/*
 * Xamarin.Forms page typed by MvvmCross to NewPurposeAccountInformationViewModel, tagged with a
 * presentation style attribute, and laid out in companion XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.NewPurposeAccountInformation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.PurposeAccount
{
    [PresentationStyle("DarkRedTertiaryNavigationBar")]
    public partial class NewPurposeAccountInformationPage : MvvmCross.Forms.Views.MvxContentPage<NewPurposeAccountInformationViewModel>
    {
        public NewPurposeAccountInformationPage()
        {
            // Builds the XAML-declared layout; named elements from it are null until this runs.
            InitializeComponent ();
        }
    }
}
