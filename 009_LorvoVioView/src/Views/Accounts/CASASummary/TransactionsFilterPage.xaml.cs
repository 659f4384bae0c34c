/*
 * Code-behind for a Xamarin.Forms page that MvvmCross binds to TransactionsFilterViewModel, tagged
 * with the "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.CASASummary;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts.CASASummary
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class TransactionsFilterPage : MvxContentPage<TransactionsFilterViewModel> 
    {
        
        public TransactionsFilterPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before anything
            // touches them.
            InitializeComponent(); 
        }
        
    }
}
