/*
 * Xamarin.Forms page, typed through MvvmCross to LoanTopupDetailViewModel, whose layout comes from
 * compiled XAML and is tagged with the PrimaryNavigationBar presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts.LoanSummary.LoanTopupDetail;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Accounts.LoanDetail
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoanTopupDetailPage : MvxContentPage<LoanTopupDetailViewModel>
    {
        public LoanTopupDetailPage()
        {
            // Builds the controls declared in the page's XAML, so it must run before any code
            // touches named elements.
            InitializeComponent();
        }
    }
}
