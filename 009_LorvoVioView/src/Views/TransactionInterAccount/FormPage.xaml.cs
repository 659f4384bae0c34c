/*
 * Page bound to FormViewModel through MvvmCross, marked with the PrimaryNavigationBar presentation
 * style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionInterAccount.Form;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.TransactionInterAccount
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            // Loads the page's XAML markup and creates its declared controls.
            InitializeComponent();
        }
    }
}
