/*
 * Code-behind for an MvvmCross Xamarin.Forms page typed to BeneficiaryViewModel and marked with
 * the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Beneficiary;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MvvmCross.Forms.Views;
using LorvoVio.View.Resources;

namespace LorvoVio.View.Views.TransactionBuyAirtime
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryPage : MvxContentPage<BeneficiaryViewModel>
    {
        public BeneficiaryPage()
        {
            // Builds the layout declared in BeneficiaryPage.xaml; named elements stay unset until
            // this runs.
            InitializeComponent();
        }
    }
}
