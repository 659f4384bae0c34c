/*
 * An MvvmCross page bound to FormViewModel, whose layout comes from its XAML and which uses the
 * "PrimaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Form;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactonPesalink
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            // Loads the page's XAML layout before anything uses its elements.
            InitializeComponent();
        }
    }
}
