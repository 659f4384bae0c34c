/*
 * Code-behind for an MvvmCross Xamarin.Forms page typed to MIPSTariffDetailsViewModel and marked
 * with the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.MIPSTariffDetails;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.View.Resources;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.TransactionDomesticTransfer
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class MIPSTariffDetailsPage : MvxContentPage<MIPSTariffDetailsViewModel>
    {
        public MIPSTariffDetailsPage()
        {
            // Builds the layout from MIPSTariffDetailsPage.xaml; any later constructor code that
            // touches named elements must come after this call.
            InitializeComponent();
        }
    }
}
