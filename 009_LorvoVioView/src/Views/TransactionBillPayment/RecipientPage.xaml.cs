namespace LorvoVio.View.Views.TransactionBillPayment
{
    using LorvoVio.Presentation.Attributes;
    using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Recipient;
    using MvvmCross.Forms.Views;
    using Xamarin.Forms;
    using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

    /// <summary>
    /// Page used for selecting a recipient for a Bill Payment.
    /// </summary>
    [PresentationStyle(Presentation.Attributes.PresentationStyle.PrimaryNavigationBar)]
    public partial class RecipientPage : MvxContentPage<RecipientViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RecipientPage"/> class.
        /// </summary>
        public RecipientPage() => InitializeComponent();
    }
}
