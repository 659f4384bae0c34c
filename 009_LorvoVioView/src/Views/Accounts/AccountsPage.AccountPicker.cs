/*
 * Handles a selection change in the accounts picker on the tabbed accounts page. A chosen demo
 * account marked "noTransact" calls Timer and leaves the stored selection unchanged, while any
 * other chosen account calls HandleTimerStop and then copies the picker's index to both the share
 * feature service and the view model.
 */
using System;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.Presentation.Presenters;
using LorvoVio.View.ItemsView;
using LorvoVio.View.Loading.Loading;
using LorvoVio.View.ZX;
using LorvoVio.ViewModel.LandingScreen.Services;
using LorvoVio.ViewModel.Services;
using LorvoVio.ViewModel.Settings.Services;
using LorvoVio.ViewModel.ViewModels.Accounts;
using LorvoVio.ViewModel.ViewModels.Loading;
using LorvoVio.ViewModel.ViewModels.ShareFeature;
using Obsato.Xamarin.Forms.View.Controls;
using MvvmCross;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MvvmCross.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LorvoVio.View.Views.Accounts
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, NoHistory = true, WrapInNavigationPage = false, Icon = "tab_accounts")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
        void AccountTappedAsync(object sender, EventArgs e)
        {
            // Senders that are not a CustomBorderlessPicker are ignored, so the handler does
            // nothing for them.
            if (sender is CustomBorderlessPicker picker)
            {
                // An index of -1 means the picker has no selected item, so nothing is stored.
                if (picker.SelectedIndex.Equals(-1))
                {
                    return;
                }
                // Only an AccountObject whose DemoDisplayData equals "noTransact" matches, and
                // items of any other type take the else branch.
                var isPDFEasterEggDemoAccountSelected = picker.SelectedItem is AccountObject obj && obj.DemoDisplayData == "noTransact";
                if (isPDFEasterEggDemoAccountSelected)
                {
                    Timer();
                }
                else
                {
                    HandleTimerStop();
                    // The same index goes to both objects, so an account at position 2 sets
                    // SelectedAccountIndex to 2 on each.
                    var accountIndex = picker.SelectedIndex;
                    ViewModel.ShareFeatureService.SelectedAccountIndex = accountIndex;
                    ViewModel.SelectedAccountIndex = accountIndex;
                }
            }
        }
    }
}
