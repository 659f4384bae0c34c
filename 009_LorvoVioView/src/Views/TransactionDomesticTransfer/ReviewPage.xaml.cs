/*
 * Code-behind for the domestic transfer review page, typed to ReviewViewModel and marked with the
 * SecondaryNavigationBar style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Review;
using Xamarin.Forms.Xaml;
using LorvoVio.View.Resources;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.TransactionDomesticTransfer
{
    [PresentationStyle("SecondaryNavigationBar")]
    public partial class ReviewPage : MvxContentPage<ReviewViewModel>
    {
        public ReviewPage()
        {
            // Builds the layout from ReviewPage.xaml before the page is shown.
            InitializeComponent();
        }
    }
}
