/*
 * Code-behind for a Forms page tied to NegotiatedRateViewModel, which MvvmCross presents modally
 * without wrapping it in a navigation page.
 */
namespace LorvoVio.View.Views.TransactionInternationalPayment.NegotiatedRate
{
    using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Form.NegotiatedRate;
    using MvvmCross.Forms.Presenters.Attributes;
    using MvvmCross.Forms.Views;

    [MvxModalPresentation(WrapInNavigationPage = false)]
    public partial class NegotiatedRatePage : MvxContentPage<NegotiatedRateViewModel>
    {
        public NegotiatedRatePage()
        {
            // Builds the layout declared in the page's XAML.
            InitializeComponent();
        }
    }
}
