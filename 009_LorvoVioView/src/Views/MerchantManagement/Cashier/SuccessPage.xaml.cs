/*
 * Code-behind for a content page bound to SuccessViewModel; it has no presentation attribute, so
 * MvvmCross's default presentation applies, and it only loads its compiled XAML.
 */
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Success;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            InitializeComponent();
        }
    }
}
