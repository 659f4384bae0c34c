/*
 * Code-behind for a Xamarin.Forms page that MvvmCross binds to BeneficiaryNewViewModel, tagged
 * with the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Converters;
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.DomesticTransfer;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.NewRecipient.DomesticTransfer
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class BeneficiaryNewPage : MvxContentPage<BeneficiaryNewViewModel>
    {
        public BeneficiaryNewPage()
        {
            // Builds the controls declared in the page's XAML; nothing can use them before this
            // call.
            InitializeComponent();
        }
    }
}
