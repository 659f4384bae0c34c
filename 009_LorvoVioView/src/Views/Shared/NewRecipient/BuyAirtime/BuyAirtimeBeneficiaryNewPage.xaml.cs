/*
 * Code-behind for a MvvmCross Forms page typed to BuyAirtimeBeneficiaryNewViewModel, marked with
 * the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BuyAirtime;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Shared.NewRecipient.BuyAirtime
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BuyAirtimeBeneficiaryNewPage : MvxContentPage<BuyAirtimeBeneficiaryNewViewModel>
    {
        public BuyAirtimeBeneficiaryNewPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
