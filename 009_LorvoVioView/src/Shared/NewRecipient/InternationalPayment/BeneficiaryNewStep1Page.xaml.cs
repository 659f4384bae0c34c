/*
 * Xamarin.Forms page bound by MvvmCross to BeneficiaryNewStep1ViewModel and tagged
 * "PrimaryNavigationBar"; its layout lives in the XAML half of this partial class.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep1;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.NewRecipient.InternationalPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryNewStep1Page : MvxContentPage<BeneficiaryNewStep1ViewModel>
    {
        public BeneficiaryNewStep1Page()
        {
            // Builds the controls declared in the XAML; without it the page shows nothing.
            InitializeComponent();
        }
    }
}
