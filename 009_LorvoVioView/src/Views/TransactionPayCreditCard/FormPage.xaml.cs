/*
 * Xamarin.Forms page that MvvmCross binds to FormViewModel, tagged with the "PrimaryNavigationBar"
 * presentation style; its layout comes from the paired XAML.
 */
using LorvoVio.Presentation.Attributes;

using MvvmCross.Forms.Views;

using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Form;

using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace LorvoVio.View.Views.TransactionPayCreditCard
{

    [PresentationStyleAttribute("PrimaryNavigationBar")]
    public partial class FormPage
        : MvxContentPage<FormViewModel>
    {

        public FormPage()
            : base()
        {
            // Builds the XAML-declared controls, so named elements exist only after this call.
            InitializeComponent();
        }

    }
}
