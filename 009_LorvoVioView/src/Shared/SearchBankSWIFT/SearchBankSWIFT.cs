/*
 * Declares an MvvmCross Forms page bound to SearchBankSWIFTViewModel and tagged with the
 * "SecondaryNavigationBar" presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.Shared.ViewModels.SearchBankSWIFT;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.SearchBankSWIFT
{
    [PresentationStyle("SecondaryNavigationBar")]
    public partial class SearchBankSWIFT : MvxContentPage<SearchBankSWIFTViewModel>
    {
        public SearchBankSWIFT()
        {
            // Builds the controls declared in the XAML half of this partial class.
            InitializeComponent();
        }
    }
}
