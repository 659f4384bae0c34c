/*
 * Code-behind for an MvvmCross Forms page whose view model type is CreditLimitReviewViewModel,
 * tagged with the "SecondaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseReview;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts.CreditCardSummary.CreditLimitIncrease.CreditLimitIncreaseReview
{
	[PresentationStyle("SecondaryNavigationBar")]
	public partial class CreditLimitReviewPage : MvxContentPage<CreditLimitReviewViewModel>
	{
		public CreditLimitReviewPage()
		{
			// Builds the controls declared in the page's XAML, so it must run before any of them
			// are used.
			InitializeComponent();
		}
    }
}
