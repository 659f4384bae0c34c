using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Models.Rows;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.Common.Customisation.Miscellaneous;
using LorvoVio.ViewModel.Models.Rows;
using LorvoVio.Presentation.Extensors;

namespace LorvoVio.View.Views.Accounts
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[MvxTabbedPagePresentation(Position = TabbedPosition.Tab, Icon = "tab_accounts", WrapInNavigationPage = false, NoHistory = true)]
	[PresentationStyle("PrimaryNavigationBarNoBackButton")]
	[PresentationFeature(true)]
	public partial class AccountsPage : MvxContentPage<AccountsViewModel>
	{
		/// <summary>
		/// Shown as a tab of the main tabbed page, not wrapped in a navigation page and kept out of
		/// navigation history, so it has no back button.
		/// </summary>
		public AccountsPage()
		{
			// Builds the controls from the compiled XAML; named elements stay null until this
			// runs, so it must come before any code that touches them.
			InitializeComponent();
		}
	}
}
