/*
 * Code-behind for a Forms page whose view model type is TermsAndConditionsViewModel, carrying the
 * PrimaryNavigationBar presentation style attribute.
 */
using LorvoVio.Presentation.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.Information.TermsAndConditions;

namespace LorvoVio.View.Views.Information
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class TermsAndConditionsPage : MvxContentPage<TermsAndConditionsViewModel>
    {
        public TermsAndConditionsPage()
        {
            // Creates the page's XAML-defined content.
            InitializeComponent();
        }
    }
}
