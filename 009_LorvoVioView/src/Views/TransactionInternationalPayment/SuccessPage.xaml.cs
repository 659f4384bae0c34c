/*
 * Code-behind for a compiled XAML page that reuses the shared TransactionSuccessPage base with
 * SuccessViewModel as its view model type.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Shared;
using LorvoVio.ViewModel.ViewModels.TransactionInternationalPayment.Success;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionInternationalPayment
{
    [PresentationStyle("SecondaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : TransactionSuccessPage<SuccessViewModel>
    {
        public SuccessPage()
        {
            // Builds the XAML-declared controls once the base constructor has run.
            InitializeComponent();
        }
    }
}
