/*
 * Xamarin.Forms page that reuses TransactionSuccessPage typed to GoalCreatedViewModel, with its
 * XAML compiled at build time.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.GoalCreated;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.PurposeAccount.GoalCreated
{
    [PresentationStyle("PrimaryNavigationBar")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class GoalCreatedPage : TransactionSuccessPage<GoalCreatedViewModel>
	{
		public GoalCreatedPage ()
		{
			// Builds the elements declared in the page's XAML markup.
			InitializeComponent ();
		}
	}
}
