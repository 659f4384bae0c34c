/*
 * Defines an MvvmCross Forms page typed to BeneficiaryViewModel, whose layout comes from compiled
 * XAML, tagged with the PrimaryNavigationBar presentation style.
 */
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Beneficiary;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using LorvoVio.Presentation.Attributes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionDomesticTransfer
{
	[PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BeneficiaryPage : MvxContentPage<BeneficiaryViewModel>
	{
		public BeneficiaryPage()
		{
			// Builds the controls declared in the XAML; they are not available before this call.
			InitializeComponent();
		}
	}
}
