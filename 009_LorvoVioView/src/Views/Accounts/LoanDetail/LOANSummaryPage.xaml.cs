/*
 * Code-behind for an MvvmCross Forms page typed to LoanSummaryViewModel, tagged with a named
 * PresentationStyle attribute.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts.LoanDetail
{
    [PresentationStyle("SecondaryNavigationBarDarkMasala")]
    public partial class LoanSummaryPage : MvxContentPage<LoanSummaryViewModel>
    {
        public LoanSummaryPage()
        {
            // Builds the elements declared in the page's XAML, so they exist before the page is
            // used.
            InitializeComponent();
        }
    }
}
