/*
 * Code-behind for a Xamarin.Forms page that MvvmCross binds to its term deposit summary view
 * model, tagged with a presentation style name.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.TermDepositSummary;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    [PresentationStyleAttribute("SecondaryNavigationBarDarkMasala")]
    public partial class TermDepositSummaryPage : MvxContentPage<TermDepositSummaryViewModel>
    {
        public TermDepositSummaryPage()
        {
            // Builds the controls declared in the paired XAML file; members defined there are null
            // until this runs.
            InitializeComponent();
        }
    }
}
