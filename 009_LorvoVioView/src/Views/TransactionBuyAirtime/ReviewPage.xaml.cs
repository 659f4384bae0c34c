/*
 * XAML code-behind page typed to ReviewViewModel, marked with the secondary navigation bar
 * presentation style, unlike FormPage's primary one.
 */
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.TransactionBuyAirtime.Review;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.TransactionBuyAirtime
{
    [PresentationStyle(nameof(PresentationStyle.SecondaryNavigationBar))]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewPage : MvvmCross.Forms.Views.MvxContentPage<ReviewViewModel>
	{
		public ReviewPage () 
		{
			// Builds the paired XAML's controls; the page has no other setup.
			InitializeComponent();
		}
	}
}
