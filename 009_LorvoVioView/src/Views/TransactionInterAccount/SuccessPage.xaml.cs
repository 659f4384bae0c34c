/*
 * Code-behind for a success page: XAML supplies the layout, and the generic base class is typed
 * with SuccessViewModel.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Success;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionInterAccount {
	public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel> {

		public SuccessPage() {
			// Loads the XAML-declared controls; this runs after the base constructor.
			InitializeComponent();
		}
	}
}
