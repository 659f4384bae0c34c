/*
 * Code-behind for a page bound to ReviewViewModel through MvvmCross's MvxContentPage, with its
 * XAML compiled ahead of time and the class tagged with the "SecondaryNavigationBar" presentation
 * style.
 */
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using LorvoVio.ViewModel.ViewModels.TransactionPayCreditCard.Review;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Transactions;
using LorvoVio.Presentation.ContentViewTransactionReview;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.TransactionPayCreditCard
{
    [PresentationStyle("SecondaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewPage : MvxContentPage<ReviewViewModel>
    {
        public ReviewPage()
        {
            // Builds the controls declared in this page's XAML, so it has to run before anything
            // touches those controls.
            InitializeComponent();
        }
    }
}
