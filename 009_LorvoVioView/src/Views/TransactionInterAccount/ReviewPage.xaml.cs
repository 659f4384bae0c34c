/*
 * Code-behind for a review page whose layout is declared in XAML, marked with the
 * "SecondaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Review;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionInterAccount {
	[PresentationStyle("SecondaryNavigationBar")]
	public partial class ReviewPage {
		public ReviewPage() {
			// Builds the controls declared in the XAML, so it must run before anything touches
			// them.
			InitializeComponent();
		}
	}
}
