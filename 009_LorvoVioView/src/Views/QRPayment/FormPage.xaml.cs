using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.QRPayment.Form;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.QRPayment
{
    /// <summary>
    /// The amount of a payment by QR code and who is paid, for the customer who scanned a
    /// merchant's code or the merchant who scanned a customer's.
    /// </summary>
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class FormPage : MvxContentPage<FormViewModel>
    {
        public FormPage()
        {
            InitializeComponent();
        }
    }
}
