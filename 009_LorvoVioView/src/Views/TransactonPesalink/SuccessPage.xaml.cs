 /*
  * Code-behind for the Pesalink success screen, built on the shared transaction success page base
  * and bound to SuccessViewModel.
  */
 using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Success;
using LorvoVio.View.Shared;

namespace LorvoVio.View.Views.TransactonPesalink
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Returning true marks the back press as handled, so the device back button cannot leave
        /// this screen.
        /// </summary>
        protected override bool OnBackButtonPressed() => true;
    }
}
