/*
 * Code-behind for a compiled XAML page typed to ReviewViewModel through MvvmCross; it adds no
 * logic of its own.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Review;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionInternationalPayment
{
    [PresentationStyle("SecondaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewPage : MvxContentPage<ReviewViewModel>
    {
        public ReviewPage()
        {
            // Loads the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
