/*
 * Declares a Xamarin.Forms page that MvvmCross binds to LoanTopupCalculationViewModel, shown with
 * the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanToupCalculation;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Accounts.LoanDetail
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class LoanOfferCalculationPage : MvxContentPage<LoanTopupCalculationViewModel>
    {
        public LoanOfferCalculationPage()
        {
            // Loads the controls declared in the page's XAML, so it must run before any of them
            // are touched.
            this.InitializeComponent();
        }
    }
}
