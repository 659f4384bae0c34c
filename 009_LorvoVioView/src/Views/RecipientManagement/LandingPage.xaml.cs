using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.RecipientManagement.Landing;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.RecipientManagement
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class LandingPage : MvxContentPage<LandingViewModel>
    {
        /// <summary>
        /// The page is typed to LandingViewModel and styled with the primary navigation bar.
        /// </summary>
        public LandingPage()
        {
            // Loads the XAML, which holds all of this page's layout and bindings.
            InitializeComponent();
        }
    }
}
