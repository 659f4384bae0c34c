/*
 * Code-behind for a page bound to SuccessViewModel, deriving from TransactionSuccessPage, with its
 * XAML compiled ahead of time.
 */
using LorvoVio.Presentation;
using LorvoVio.Presentation.Transactions;
using LorvoVio.View.Shared;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Success;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionPayCreditCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            // Builds the controls declared in this page's XAML.
            InitializeComponent();
        }
    }
}
