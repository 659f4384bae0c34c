/*
 * Loads this page's layout for an explore item's detail view model, then brings the image button
 * above the other items in its grid.
 */
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.ViewModel.ViewModels.Explore.Detail;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.Explore
{
    public partial class ExploreItemDetailPage : MvxContentPage<ExploreItemDetailViewModel>
    {
        public ExploreItemDetailPage() : base()
        {
            InitializeComponent();

            // RaiseChild has to come after InitializeComponent, which creates both named elements,
            // so the button draws on top of overlapping siblings.
            ExploreItemDetailGrid.RaiseChild(ExploreItemDetailImageButton);
        }
    }
}
