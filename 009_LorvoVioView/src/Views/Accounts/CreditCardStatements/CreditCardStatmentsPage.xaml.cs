/*
 * Code-behind for a MvvmCross Forms page bound to CreditCardStatementsViewModel, tagged with the
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.CreditCardSummary.CreditCardStatements;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts.CreditCardStatements
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CreditCardStatementsPage : MvxContentPage<CreditCardStatementsViewModel>
    {
        public CreditCardStatementsPage()
        {
            // Builds the page's controls declared in its XAML.
            InitializeComponent();
        }
    }
}
