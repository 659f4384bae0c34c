/*
 * MvvmCross Forms page for DebitCardResetPinViewModel, tagged with the "PrimaryNavigationBar"
 * presentation style.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.DebitCard;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.DebitCard
{
    [PresentationStyle("PrimaryNavigationBar")]
    public partial class DebitCardResetPinPage : MvxContentPage<DebitCardResetPinViewModel>
    {
		public DebitCardResetPinPage()
		{
			// Builds the controls declared in the page's XAML; named elements exist only after
			// this call.
			InitializeComponent();
		}
    }
}
