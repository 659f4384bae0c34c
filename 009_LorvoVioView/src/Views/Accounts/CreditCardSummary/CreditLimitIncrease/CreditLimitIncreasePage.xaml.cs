/*
 * MvvmCross page that binds its generated XAML to CreditLimitIncreaseViewModel and is tagged with
 * the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts.CreditCardSummary.CreditLimitIncrease
{
	[PresentationStyle("PrimaryNavigationBar")]
	public partial class CreditLimitIncreasePage : MvxContentPage<CreditLimitIncreaseViewModel>
	{
		public CreditLimitIncreasePage()
		{
			// Builds the controls declared in the page's XAML, so none of them exist before this
			// call.
			InitializeComponent();
		}
	}
}
