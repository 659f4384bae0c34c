/*
 * Code-behind for an MvvmCross Forms page typed to FormViewModel and tagged with the
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Form;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.MerchantManagement.Register
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            // Builds the XAML-declared layout; named elements are unavailable until this runs.
            InitializeComponent();
        }
    }
}
