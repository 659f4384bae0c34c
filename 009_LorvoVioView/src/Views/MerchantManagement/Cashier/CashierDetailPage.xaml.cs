/*
 * MvvmCross Forms page bound to CashierDetailViewModel and shown with the PrimaryNavigationBar
 * presentation style; its only work is loading its XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Detail;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CashierDetailPage : MvxContentPage<CashierDetailViewModel>
    {
        public CashierDetailPage()
        {
            // Builds the controls declared in the paired XAML, so it must run before any code
            // touches them.
            InitializeComponent();
        }
    }
}
