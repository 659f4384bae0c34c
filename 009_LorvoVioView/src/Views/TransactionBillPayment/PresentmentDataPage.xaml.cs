/*
 * Hosts PresentmentDataViewModel in an MvvmCross Forms content page shown with the primary
 * navigation bar style, with its XAML compiled at build time.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.PresentmentData;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionBillPayment
{
    [PresentationStyle(Presentation.Attributes.PresentationStyle.PrimaryNavigationBar)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PresentmentDataPage : MvxContentPage<PresentmentDataViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the page's controls from the paired XAML file.
        /// </summary>
        public PresentmentDataPage() => InitializeComponent();
    }
}
