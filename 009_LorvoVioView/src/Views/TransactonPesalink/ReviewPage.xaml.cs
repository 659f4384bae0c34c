using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionPesalink.Review;

namespace LorvoVio.View.Views.TransactonPesalink

{
    [PresentationStyle("SecondaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    /// <summary>
    /// The Review Page for Pesalink Transaction
    /// </summary>
    public partial class ReviewPage : MvxContentPage<ReviewViewModel>
    {
        /// <summary>
        /// Creates the Review page for Pesalink Transaction
        /// </summary>
        public ReviewPage()
        {
            // Builds the header and review view declared in XAML; their bindings, including
            // MakePaymentCommand, exist only after this call.
            InitializeComponent();
        }
    }
}
