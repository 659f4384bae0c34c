/*
 * Builds one account card for a data template: a StackLayout with its own name scope, holding a
 * CardAccount whose styles, padding and bindings are set here. Styles and converters are found by
 * key, first in parentValues and then in the application resources. The source of the
 * balance-visibility binding is the object named accountsPage, found through the name scopes of
 * parentValues. parentValues must be set before LoadDataTemplate runs, and a missing key or name
 * throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LorvoVio.View.Views.Accounts {
    public partial class AccountsPage : MvvmCross.Forms.Views.MvxContentPage<LorvoVio.ViewModel.ViewModels.Accounts.AccountsViewModel> {
        private sealed partial class AccountCardTemplateLoader {
            // The page and its ancestors, nearest first, that resources and names are looked up in.
            internal object[] parentValues;

            internal object LoadDataTemplate() {
                CardAccount cardAccount = new CardAccount();
                StackLayout container = new StackLayout();
                // Gives each generated card its own name scope, separate from the page's scope.
                NameScope.SetNameScope(container, new NameScope());
                container.Style = (Style)FindResource("TertiarySelectedStackLayout");

                cardAccount.NameStyle = (Style)FindResource("WhiteBGDark15Label");
                cardAccount.NumberStyle = (Style)FindResource("WhiteTextDarkerDark15Label");
                cardAccount.FrameStyle = (Style)FindResource("CardAccountFrame");
                cardAccount.BalanceStyle = (Style)FindResource("WhiteBGDark18BoldLabel");
                cardAccount.BalanceTypeStyle = (Style)FindResource("WhiteTextDarkerDark14Label");
                cardAccount.BalanceHideStyle = (Style)FindResource("PrimaryCardAccountObfuscationColor");
                cardAccount.CurrencyStyle = (Style)FindResource("WhiteBGDark1415Label");
                cardAccount.SetValue(VisualElement.MinimumHeightRequestProperty, 120.0);

                // A phone gets 16 horizontal and 10 vertical padding; a tablet is inset 120 on
                // each side with no bottom padding; any other idiom gets zero padding.
                switch (Device.Idiom) {
                    case TargetIdiom.Phone:
                        cardAccount.Padding = new Thickness(16, 10);
                        break;
                    case TargetIdiom.Tablet:
                        cardAccount.Padding = new Thickness(120, 10, 120, 0);
                        break;
                    default:
                        cardAccount.Padding = default(Thickness);
                        break;
                }

                // These bindings set no source, so they resolve against the card's binding
                // context, which is the account item. Name and BalanceType pass through the
                // ToTitleCase converter.
                cardAccount.SetBinding(CardAccount.NameProperty,
                    new Binding("Name", converter: (IValueConverter)FindResource("ToTitleCase")));
                cardAccount.SetBinding(CardAccount.NumberProperty, new Binding("MaskedNumber"));
                cardAccount.SetBinding(CardAccount.BalanceProperty, new Binding("Balance"));
                cardAccount.SetBinding(CardAccount.BalanceTypeProperty,
                    new Binding("BalanceType", converter: (IValueConverter)FindResource("ToTitleCase")));
                // Visibility comes from the page's view model rather than from the item, so every
                // card built here follows the same flag.
                cardAccount.SetBinding(CardAccount.IsBalanceVisibleProperty,
                    new Binding("ViewModel.AccountsBalancesVisible", source: FindByName("accountsPage")));
                cardAccount.SetBinding(CardAccount.NotificationProperty, new Binding("Notification"));
                cardAccount.NotificationFrameStyle = (Style)FindResource("CardAccountNotificationFrame");

                container.Children.Add(cardAccount);
                return container;
            }

            /// <summary>
            /// The first dictionary that holds the key wins, so a page resource shadows an
            /// application resource with the same key. Parents that are not VisualElements, or that
            /// have null Resources, are skipped.
            /// </summary>
            private object FindResource(string key) {
                foreach (object parent in parentValues) {
                    if (parent is VisualElement element && element.Resources != null
                        && element.Resources.TryGetValue(key, out object value)) {
                        return value;
                    }
                }
                if (Application.Current?.Resources != null
                    && Application.Current.Resources.TryGetValue(key, out object applicationValue)) {
                    return applicationValue;
                }
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            /// <summary>
            /// Parents that are not bindable, or that have no name scope, are skipped. The first
            /// non-null match is returned.
            /// </summary>
            private object FindByName(string name) {
                foreach (object parent in parentValues) {
                    INameScope scope = parent is BindableObject bindable ? NameScope.GetNameScope(bindable) : null;
                    object found = scope?.FindByName(name);
                    if (found != null) {
                        return found;
                    }
                }
                throw new KeyNotFoundException($"Can not find the object referenced by {name}");
            }
        }
    }
}
