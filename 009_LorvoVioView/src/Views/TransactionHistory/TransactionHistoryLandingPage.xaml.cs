using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionHistory;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionHistory
{
    /// <summary>
    /// The transaction history landing page.
    /// </summary>
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class TransactionHistoryLandingPage : MvxContentPage<TransactionHistoryViewModel>
    {
        /// <summary>
        /// Constructor to initialize components.
        /// </summary>
        public TransactionHistoryLandingPage()
        {
            // Builds the page from its XAML; until this runs, the filter selectors,
            // TransactionsList and their bindings do not exist.
            InitializeComponent();
        }
    }
}
