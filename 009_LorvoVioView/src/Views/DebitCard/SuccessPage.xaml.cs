/*
 * Code-behind for a XAML-compiled MvvmCross Forms page typed to SuccessViewModel.
 */
using LorvoVio.ViewModel.ViewModels.DebitCard;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.DebitCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : MvxContentPage<SuccessViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML.
        /// </summary>
        public SuccessPage() => InitializeComponent();
    }
}
