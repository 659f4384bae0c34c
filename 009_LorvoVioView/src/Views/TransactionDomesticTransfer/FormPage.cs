/*
 * Declares the content page for the domestic transfer form, bound to FormViewModel, with its XAML
 * compiled at build time and marked with the primary navigation bar presentation style.
 */
using LorvoVio.ViewModel.ViewModels.TransactionDomesticTransfer.Form;

using MvvmCross.Forms.Views;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Obsato.Xamarin.Forms.View.Controls;
using LorvoVio.Presentation.Attributes;
using LorvoVio.Presentation;
using LorvoVio.View.Resources;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.TransactionDomesticTransfer
{
    [PresentationStyle(nameof(PresentationStyleAttribute.PrimaryNavigationBar))]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FormPage : MvxContentPage<FormViewModel>
	{
		public FormPage()
		{
			// Builds the controls declared in this page's XAML; named controls stay null until
			// this runs.
			InitializeComponent();
		}
	}
}
