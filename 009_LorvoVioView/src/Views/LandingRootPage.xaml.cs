using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Views.Accounts;
using LorvoVio.View.Views.Authentication;
using LorvoVio.View.Views.Guest;
using LorvoVio.View.Views.Investments;
using LorvoVio.View.Views.Onboarding;
using LorvoVio.View.Views.Payments;
using LorvoVio.View.Views.Payments.Recipients;
using LorvoVio.View.Views.Profile;
using LorvoVio.View.Views.Profile.AccountMaintenance;
using LorvoVio.View.Views.Profile.AccountMaintenance.MyContactDetails;
using LorvoVio.View.Views.Profile.AccountMaintenance.MyDependants;
using LorvoVio.View.Views.Profile.AccountMaintenance.MyDevices;
using LorvoVio.View.Views.Profile.AccountMaintenance.MyIncomeDetails;
using LorvoVio.View.Views.Profile.MobileBankingServices.ChangeTransactPassword;
using LorvoVio.View.Views.Profile.SecurityAndOtherSettings;
using LorvoVio.View.Views.Self_Service;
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
