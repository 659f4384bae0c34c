/*
 * An MvvmCross content page bound to BeneficiaryViewModel, marked with the PrimaryNavigationBar
 * presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Beneficiary;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionPayCreditCard
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryPage : MvxContentPage<BeneficiaryViewModel>
    {
        public BeneficiaryPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page has none
            // of them.
            InitializeComponent();
        }
    }
}
