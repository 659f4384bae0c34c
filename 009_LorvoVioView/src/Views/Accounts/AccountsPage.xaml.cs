using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;


namespace LorvoVio.View.Views.Accounts {
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_accounts")]
    [XamlFilePath("Views/Accounts/AccountsPage.xaml")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel> {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")] private MvxContentPage<AccountsViewModel> accountsPage;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")] private CollectionView AccountCollectionView;

        public double WidthOfMenuItem { get; private set; }
        public AccountsPage() {
            InitializeComponent();
            var width = DeviceDisplay.MainDisplayInfo.Width;
            var density = DeviceDisplay.MainDisplayInfo.Density;
            WidthOfMenuItem = (width / density) / (4.3);
        }
    }
}
