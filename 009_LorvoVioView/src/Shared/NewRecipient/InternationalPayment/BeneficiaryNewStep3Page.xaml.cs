/*
 * Xamarin.Forms page shown for BeneficiaryNewStep3ViewModel through MvvmCross, tagged with the
 * PrimaryNavigationBar presentation style and with its XAML compiled at build time.
 */
using LorvoVio.Model;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.InternationalPayment.BeneficiaryNewStep3;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.NewRecipient.InternationalPayment
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BeneficiaryNewStep3Page : MvxContentPage<BeneficiaryNewStep3ViewModel>
    {
        public BeneficiaryNewStep3Page()
        {
            // Builds the layout declared in the page's XAML, so named elements exist only after
            // this call.
            InitializeComponent();
        }

    }
}
