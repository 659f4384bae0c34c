using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.RecipientDetails;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.RecipientManagement
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class RecipientDetailsPage : MvxContentPage<RecipientDetailsViewModel>
    {
        /// <summary>
        /// The page is typed to RecipientDetailsViewModel and uses the primary navigation bar
        /// style.
        /// </summary>
        public RecipientDetailsPage()
        {
            // Loads the XAML; all content and bindings are defined there.
            InitializeComponent();
        }
    }
}
