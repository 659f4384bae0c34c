/*
 * Code-behind for the domestic transfer success page, built on the shared TransactionSuccessPage
 * base with SuccessViewModel.
 */
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Success;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.View.Resources;

namespace LorvoVio.View.Views.TransactionDomesticTransfer
{
    public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            // Builds the layout from SuccessPage.xaml after the base constructor has run.
            InitializeComponent();
        }
    }
}
