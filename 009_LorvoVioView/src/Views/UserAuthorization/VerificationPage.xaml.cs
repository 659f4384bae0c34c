/*
 * An MvvmCross page for VerificationViewModel, tagged with the "PrimaryNavigationBar" presentation
 * style, which loads its XAML layout when constructed.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.UserAuthorization
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class VerificationPage : MvxContentPage<VerificationViewModel>
    {
        public VerificationPage()
        {
            InitializeComponent();
            // An empty back-button title applies to pages pushed on top of this one, so their back
            // button shows no text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
