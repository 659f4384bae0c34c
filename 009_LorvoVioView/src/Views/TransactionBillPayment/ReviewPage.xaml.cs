/*
 * Hosts ReviewViewModel in an MvvmCross Forms content page that is presented with the secondary
 * navigation bar style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionBillPayment.Review;
using MvvmCross.Forms.Views;
using LorvoVio.View.Resources;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.TransactionBillPayment
{
    [PresentationStyle(Presentation.Attributes.PresentationStyle.SecondaryNavigationBar)]
    public partial class ReviewPage : MvxContentPage<ReviewViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the page's controls from the paired XAML file.
        /// </summary>
        public ReviewPage() => InitializeComponent();
    }
}
