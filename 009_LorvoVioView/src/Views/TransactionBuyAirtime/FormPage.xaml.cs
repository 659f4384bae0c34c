/*
 * XAML code-behind page typed to FormViewModel, marked with the primary navigation bar
 * presentation style and built from compiled XAML.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Form;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionBuyAirtime
{
    [PresentationStyle(nameof(PresentationStyle.PrimaryNavigationBar))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FormPage : MvvmCross.Forms.Views.MvxContentPage<FormViewModel>
	{
		public FormPage () 
		{
			// Creates the controls declared in the paired XAML, which must exist before bindings
			// use them.
			InitializeComponent();
		}
	}
}
