/*
 * Code-behind for a compiled-XAML Xamarin.Forms page bound through MvvmCross to
 * TermsAndConditionsViewModel.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.TermsAndConditions;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MerchantManagement.Register
{
    [PresentationStyle("PrimaryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsAndConditionsPage : MvvmCross.Forms.Views.MvxContentPage<TermsAndConditionsViewModel>
    {
		public TermsAndConditionsPage()
		{
			// Loads the XAML content, which must happen before any named element is used.
			InitializeComponent();
		}
    }
}
