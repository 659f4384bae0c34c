using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels;
using LorvoVio.ViewModel.ViewModels.Welcome;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views.Welcome
{
	/// <summary>
	/// Welcome page class
	/// </summary>
	[MvxContentPagePresentation(WrapInNavigationPage = false, NoHistory = true)]
	public partial class WelcomePage : MvxContentPage<WelcomeViewModel>
	{
		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		public WelcomePage()
		{
			//Init Xaml
			InitializeComponent();
		}

		#endregion
	}
}
