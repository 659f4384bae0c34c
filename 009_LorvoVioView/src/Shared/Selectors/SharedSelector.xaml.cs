using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.SharedSelector;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.Selectors
{
    /// <summary>
    /// A titled list to choose from, pushed onto the flow that opened it.
    /// </summary>
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class SharedSelector : MvxContentPage<SharedSelectorViewModel>
    {
        public SharedSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the view model's command with the tapped item; the selection is cleared so the
        /// same item can be tapped again on the way back.
        /// </summary>
        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.ItemSelectedCommand?.Execute(e.Item);
            ((ListView)sender).SelectedItem = null;
        }
    }
}
