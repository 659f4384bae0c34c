/*
 * Code-behind for a beneficiary screen bound to BeneficiaryViewModel through MvvmCross, shown in
 * the PrimaryNavigationBar presentation style; it only loads its XAML layout.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Beneficiary;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionInternationalPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryPage : MvxContentPage<BeneficiaryViewModel>
    {
        public BeneficiaryPage()
        {
            InitializeComponent();
        }
    }
}
