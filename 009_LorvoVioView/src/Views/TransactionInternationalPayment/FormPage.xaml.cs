/*
 * Xamarin.Forms page for FormViewModel via MvvmCross, with its layout defined in XAML.
 */
using MvvmCross;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form;

namespace LorvoVio.View.Views.TransactionInternationalPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            // Builds the controls declared in the paired XAML; named elements stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
