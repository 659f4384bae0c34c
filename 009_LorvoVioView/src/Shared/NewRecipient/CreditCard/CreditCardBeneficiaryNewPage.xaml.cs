/*
 * Xamarin.Forms page tagged with the PrimaryNavigationBar presentation style, whose MvvmCross base
 * binds it to CreditCardBeneficiaryNewViewModel.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.NewRecipient.CreditCard;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Shared.NewRecipient.CreditCard
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class CreditCardBeneficiaryNewPage : MvxContentPage<CreditCardBeneficiaryNewViewModel>
    {
        public CreditCardBeneficiaryNewPage()
        {
            // Builds the controls declared in this page's XAML, which stay unset until this call
            // runs.
            InitializeComponent();
        }
    }
}
