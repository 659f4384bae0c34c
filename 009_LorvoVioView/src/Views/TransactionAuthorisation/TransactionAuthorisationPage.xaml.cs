/*
 * Code-behind for the transaction authorisation page, marked with the authorisation navigation bar
 * presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionAuthorisation;

namespace LorvoVio.View.Views.TransactionAuthorisation
{
    [PresentationStyle("AuthorisationNavigationBar")]
    public partial class TransactionAuthorisationPage
    {
        public TransactionAuthorisationPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page has no
            // content.
            InitializeComponent();
        }
    }
}
