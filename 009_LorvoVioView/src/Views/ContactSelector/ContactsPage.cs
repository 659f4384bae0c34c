/*
 * Shows the contacts page for ContactsViewModel; a tapped row's item goes to the view model's
 * ContactSelectedCommand, then the list selection is cleared.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.Shared.ViewModels.ContactSelector;

namespace LorvoVio.View.Views.ContactSelector
{
    [PresentationStyle ("PrimaryNavigationBar")]
	public partial class ContactsPage : MvxContentPage<ContactsViewModel>
	{
		public ContactsPage()
        {
			InitializeComponent ();
		}

		void ListView_Tapped (object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
			if (ViewModel.ContactSelectedCommand != null)
            {
				ViewModel.ContactSelectedCommand.Execute (e.Item);
			}

			// Clearing SelectedItem after the command runs removes the highlight the tap left, so
			// the row does not stay marked as selected.
			ListView selectedItem = sender as ListView;
			if (selectedItem != null) selectedItem.SelectedItem = null;
		}
	}
}
