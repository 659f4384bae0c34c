/*
 * Code-behind for an MvvmCross content page typed to the transaction history details view model,
 * tagged with the "PrimaryNavigationBar" presentation style and with its XAML compiled at build
 * time.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using MvvmCross.Forms.Views;
using LorvoVio.ViewModel.ViewModels.TransactionHistory;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionHistory.Details
{
    [PresentationStyleAttribute("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TransactionHistoryDetailsPage : MvxContentPage<TransactionHistoryDetailsViewModel>
    {
        public TransactionHistoryDetailsPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // call has run.
            InitializeComponent();
        }
    }
}
