/*
 * Code-behind for an MvvmCross Forms page bound to LoanTopupReviewViewModel, presented with the
 * "SecondaryNavigationBar" style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupReview;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts.LoanDetail
{
    [PresentationStyle("SecondaryNavigationBar")]
    public partial class LoanOfferSubmissionPage : MvxContentPage<LoanTopupReviewViewModel>
    {
        public LoanOfferSubmissionPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
