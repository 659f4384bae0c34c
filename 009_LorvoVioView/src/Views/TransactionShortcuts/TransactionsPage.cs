/*
 * Shows the transactions screen as an MvvmCross tab of a tabbed page, bound to
 * TransactionsViewModel, with no surrounding navigation page and no history entry.
 */
using LorvoVio.Presentation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionShortcuts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.TransactionShortcuts
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, Icon = "tab_transact", WrapInNavigationPage = false, NoHistory = true)]
    public partial class TransactionsPage : MvxContentPage<TransactionsViewModel>
    {
        public TransactionsPage()
        {
            // Builds the XAML-declared controls from the generated partial class half, so the page
            // has content before MvvmCross binds it.
            InitializeComponent();
        }
    }
}
