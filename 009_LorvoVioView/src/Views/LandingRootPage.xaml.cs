using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Views.Accounts;
using LorvoVio.ViewModel.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace LorvoVio.View.Views
{
    /// <summary>
    /// Landing root page class
    /// </summary>
    [MvxTabbedPagePresentation(TabbedPosition.Root, NoHistory = true)]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class LandingRootPage : MvxTabbedPage<LandingRootViewModel>
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public LandingRootPage()
        {
			//Init XAML
			InitializeComponent();
        }

        #endregion
    }
}
