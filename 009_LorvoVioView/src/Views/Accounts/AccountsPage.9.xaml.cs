using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

namespace LorvoVio.View.Views.Accounts
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton"), PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_accounts")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
        
    }
}
