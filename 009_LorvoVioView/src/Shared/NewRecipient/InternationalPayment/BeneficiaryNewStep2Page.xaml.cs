/*
 * MvvmCross page bound to BeneficiaryNewStep2ViewModel, shown with the PrimaryNavigationBar
 * presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep2;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Shared.NewRecipient.InternationalPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryNewStep2Page : MvxContentPage<BeneficiaryNewStep2ViewModel>
    {
        public BeneficiaryNewStep2Page()
        {
            // Builds the XAML-declared controls, which must happen in the constructor before the
            // page is displayed.
            this.InitializeComponent();
        }
    }
}
