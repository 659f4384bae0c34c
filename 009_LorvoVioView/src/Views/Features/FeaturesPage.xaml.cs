/*
 * MvvmCross places this FeaturesViewModel page as a tab with the tab_more icon, unwrapped by a
 * navigation page and kept out of history.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Features;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Features
{
    [PresentationStyle(PresentationStyle.PrimaryNavigationBarNoBackButton)]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, Icon = "tab_more", WrapInNavigationPage = false, NoHistory = true)]
    public partial class FeaturesPage : MvxContentPage<FeaturesViewModel>
    {
        public FeaturesPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
