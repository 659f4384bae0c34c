/*
 * Shows the bill payment success screen by binding the shared transaction success page to the bill
 * payment success view model, adding only its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.View.Resources;

namespace LorvoVio.View.Views.TransactionBillPayment
{
    /// <summary>
    /// Bill payment success page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : LorvoVio.View.Shared.TransactionSuccessPage<ViewModel.ViewModels.TransactionBillPayment.Success.SuccessViewModel>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SuccessPage()
        {
            // Builds the controls declared in this page's compiled XAML.
            this.InitializeComponent();
        }
    }
}
