/*
 * MvvmCross places this ExploreViewModel page as a tab with the tab_feed icon, not wrapped in its
 * own navigation page and kept out of navigation history.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Explore.Landing;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Explore
{
    [PresentationStyle(PresentationStyle.PrimaryNavigationBarNoBackButton)]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(MvvmCross.Forms.Presenters.Attributes.TabbedPosition.Tab, Icon = "tab_feed", WrapInNavigationPage = false, NoHistory = true)]
    public partial class ExplorePage : MvxContentPage<ExploreViewModel>
    {
        public ExplorePage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
