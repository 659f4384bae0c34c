/*
 * Xamarin.Forms page whose MvvmCross base class binds it to SuccessViewModel.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.ViewModel.ViewModels.MerchantQRPayment.Success;

namespace LorvoVio.View.Views.MerchantQRPayment
{
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            // Builds the controls declared in this page's XAML, so it must run before any of them
            // are used.
            InitializeComponent();
        }
    }
}
