using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionHistoryMerchant;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.TransactionHistoryMerchant
{
    /// <summary>
    /// The QR payments the merchant received, newest first; one opens its details.
    /// </summary>
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class TransactionHistoryLandingForMerchantPage : MvxContentPage<TransactionHistoryLandingForMerchantViewModel>
    {
        public TransactionHistoryLandingForMerchantPage()
        {
            InitializeComponent();
        }
    }
}
