/*
 * An MvvmCross Xamarin.Forms page bound to ResetPasswordViewModel and shown with the
 * "PrimaryNavigationBar" presentation style; its layout comes from the paired XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.ResetPassword;
using MvvmCross.Forms.Views;
using MvvmCross.Presenters.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class ResetPasswordPage : MvxContentPage<ResetPasswordViewModel>
    {
        public ResetPasswordPage()
        {
            // Builds the controls declared in the XAML so they exist before binding.
            InitializeComponent();
        }
    }
}
