using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.NewRecipientReview;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.RecipientManagement
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class NewRecipientReviewPage : MvxContentPage<NewRecipientReviewViewModel>
    {
        /// <summary>
        /// The page is typed to NewRecipientReviewViewModel and uses the primary navigation bar
        /// style.
        /// </summary>
        public NewRecipientReviewPage()
        {
            // Loads the XAML; all content and bindings are defined there.
            InitializeComponent();
        }
    }
}
