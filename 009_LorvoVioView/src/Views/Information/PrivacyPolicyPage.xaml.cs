/*
 * Code-behind for a Forms page tied to PrivacyPolicyViewModel and tagged with the
 * PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.Information.PrivacyPolicy;

namespace LorvoVio.View.Views.Information
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class PrivacyPolicyPage : MvxContentPage<PrivacyPolicyViewModel>
    {
        public PrivacyPolicyPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
