using MvvmCross.Forms.Presenters.Attributes;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Obsato.Xamarin.Forms.View.Controls;

namespace LorvoVio.View.Views.Accounts
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_accounts")]
    [XamlFilePath("Views/Accounts/AccountsPage.xaml")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
        /// <summary>
        /// Builds one card per account item; item bindings resolve against that account's binding
        /// context.
        /// </summary>
        private object LoadAccountTemplate()
        {
            var container = new StackLayout
            {
                Style = GetStyle("TertiarySelectedStackLayout")
            };

            var card = new CardAccount
            {
                FrameStyle = GetStyle("TextMidTextDarkestCardAccountFrame"),
                NameStyle = GetStyle("WhiteBGDark16MarginLabel"),
                NumberStyle = GetStyle("WhiteBGDark15Label"),
                BalanceStyle = GetStyle("WhiteBGDark18BoldLabel"),
                BalanceTypeStyle = GetStyle("WhiteTextDarkerDark14Label"),
                CurrencyStyle = GetStyle("WhiteBGDark1415Label")
            };
            card.SetValue(VisualElement.MinimumHeightRequestProperty, 120d);
            // Tablets get wide side padding, 120 on each side, to keep cards narrow; phones use
            // 16.
            card.Padding = new OnIdiom<Thickness>
            {
                Phone = new Thickness(16, 10),
                Tablet = new Thickness(120, 10, 120, 0)
            };
            card.SetBinding(CardAccount.NameProperty, new Binding("Name"));
            card.SetBinding(CardAccount.NumberProperty, new Binding("MaskedNumber"));
            card.SetBinding(CardAccount.BalanceProperty, new Binding("Balance"));
            card.SetBinding(CardAccount.BalanceTypeProperty, new Binding("BalanceType"));
            // Binds to the page's own ViewModel, not the card's account item, so one page-level
            // setting hides or shows balances on every card at once.
            card.SetBinding(CardAccount.IsBalanceVisibleProperty, new Binding("ViewModel.AccountsBalancesVisible", source: this));
            card.BalanceHideStyle = GetStyle("TertiaryCardAccountObfuscationColor");
            card.SetBinding(CardAccount.NotificationProperty, new Binding("Notification"));

            container.Children.Add(card);
            return container;
        }

        private Style GetStyle(string key)
        {
            object value;
            // Page resources take precedence over application resources, so a page can override a
            // shared style by reusing the same key.
            if (Resources != null && Resources.TryGetValue(key, out value))
            {
                return (Style)value;
            }

            // The application dictionary indexer throws if the key is missing there too, so every
            // style key used above must exist in one of the two dictionaries.
            return (Style)Application.Current.Resources[key];
        }
    }
}
