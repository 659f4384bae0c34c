/*
 * MvvmCross page bound to FormViewModel and tagged with the PrimaryNavigationBar presentation
 * style; its layout comes from the paired XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Form;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.TransactionBillPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            InitializeComponent();
        }
    }
}
