/*
 * Xamarin.Forms page for the transaction receipt, bound to TransactionReceiptViewModel through
 * MvvmCross and shown with the primary navigation bar presentation style; its constructor only
 * loads the XAML layout.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.QRPayment.TransactionReceipt;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.QRPayment
{
    [PresentationStyle(PresentationStyle.PrimaryNavigationBar)]
    public partial class TransactionReceiptPage : MvxContentPage<TransactionReceiptViewModel>
    {
        public TransactionReceiptPage()
        {
            // Builds the controls declared in the paired XAML file; without this call the page
            // would render empty.
            InitializeComponent();
        }
    }
}
