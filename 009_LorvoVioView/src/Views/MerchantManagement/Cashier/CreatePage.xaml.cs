/*
 * Cashier creation page: an MvvmCross Forms content page typed to CreateViewModel and tagged with
 * the "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    [PresentationStyleAttribute("PrimaryNavigationBar")]
    public partial class CreatePage : MvvmCross.Forms.Views.MvxContentPage<LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Create.CreateViewModel>
    {
        
        public CreatePage()
        {
            // Loads the page's XAML markup, so its controls exist before any other setup.
            InitializeComponent();
        }
    }
}
