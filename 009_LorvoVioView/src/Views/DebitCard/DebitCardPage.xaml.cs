/*
 * Xamarin.Forms page for the debit card view model whose only logic clears a collection view's
 * selection whenever it changes, so no menu item stays selected.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.DebitCard
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebitCardPage : MvxContentPage<DebitCardViewModel>
    {
        public DebitCardPage()
        {
            InitializeComponent();
        }

        private void OnMenuItemsCollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is CollectionView collectionView)
            {
                // Clearing re-raises SelectionChanged with nothing selected; the repeated null
                // assignment then changes nothing, so this does not loop.
                collectionView.SelectedItem = null;
            }
        }
    }
}
