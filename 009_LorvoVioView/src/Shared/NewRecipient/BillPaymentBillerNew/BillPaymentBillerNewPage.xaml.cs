/*
 * A Xamarin.Forms page whose MvvmCross base class ties it to BillPaymentBillerNewViewModel, with
 * XAML compiled at build time.
 */
namespace LorvoVio.View.Shared.NewRecipient.BillPaymentBillerNew
{
    using LorvoVio.Presentation.Attributes;
    using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.BillPayment;
    using MvvmCross.Forms.Views;
    using Xamarin.Forms.Xaml;

    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillPaymentBillerNewPage : MvxContentPage<BillPaymentBillerNewViewModel>
    {
        public BillPaymentBillerNewPage()
        {
            // Builds the controls declared in the page's XAML; they cannot be used before this
            // call.
            InitializeComponent();
        }
    }
}
