/*
 * Xamarin.Forms page whose MvvmCross view model is BeneficiaryNewViewModel, tagged with the
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.GhIPSSInstantPayment;
using Xamarin.Forms;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Shared.NewRecipient.GhIPSSInstantPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryNewPage : MvxContentPage<BeneficiaryNewViewModel>
    {
        public BeneficiaryNewPage()
        {
            // Loads the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
