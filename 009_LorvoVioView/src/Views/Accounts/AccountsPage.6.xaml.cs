using Obsato.Xamarin.Forms.View.Controls;
using Obsato.Xamarin.Forms.View.MVVMCross.Extensions;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Services;
using LorvoVio.ViewModel.Customisation.Commands;
using LorvoVio.ViewModel.ViewModels.Accounts;
using LorvoVio.ViewModel.ViewModels.Profile;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace LorvoVio.View.Views.Accounts
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_accounts")]
    [PresentationFeature(true)]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
    }
}
