/*
 * Code-behind for a Forms page typed to SecurityTipsViewModel and tagged with the
 * PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.Information.SecurityTips;

namespace LorvoVio.View.Views.Information
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class SecurityTipsPage : MvxContentPage<SecurityTipsViewModel>
    {
        public SecurityTipsPage()
        {
            // Loads the XAML markup.
            InitializeComponent();
        }
    }
}
