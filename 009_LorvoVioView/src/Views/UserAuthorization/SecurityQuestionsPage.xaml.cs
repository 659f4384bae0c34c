/*
 * Code-behind for a Xamarin.Forms page bound through MvvmCross to SecurityQuestionsViewModel and
 * tagged with the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.UserAuthorization.SecurityQuestionsAnswers;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.UserAuthorization
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class SecurityQuestionsPage : MvxContentPage<SecurityQuestionsViewModel>
    {
        public SecurityQuestionsPage()
        {
            InitializeComponent();
            // An empty back-button title means pages pushed on top of this one show their back
            // button without text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }
    }
}
