/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time and whose MvvmCross
 * view model type is InformationViewModel.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Register.Information;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.MerchantManagement.Register
{
    [PresentationStyle("CalmLuxuryNavigationBar")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationPage : MvvmCross.Forms.Views.MvxContentPage<InformationViewModel>
    {
		public InformationPage()
		{
			// Builds the controls declared in the XAML; without it the page shows nothing.
			InitializeComponent();
		}
    }
}
