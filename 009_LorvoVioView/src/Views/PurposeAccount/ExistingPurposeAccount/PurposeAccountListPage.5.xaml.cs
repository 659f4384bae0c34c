using LorvoVio.Presentation;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    public partial class PurposeAccountListPage : MvxContentPage<PurposeAccountListViewModel>
    {
        private sealed partial class af
        {
            internal object LoadDataTemplate()
            {
                var card = new CardClosedPurposeAccount();
                var stackLayout = new StackLayout();
                // A missing key casts to a null Style, but an entry of another type throws
                // InvalidCastException.
                stackLayout.Style = (Style)GetResource("TertiaryNoHighlightStackLayout");
                card.FrameStyle = (Style)GetResource("SecondaryCardAccountFrame");
                card.PurposeTitleStyle = (Style)GetResource("TextDarkestBGDark16BoldLabel");
                card.SetBinding(CardClosedPurposeAccount.PurposeTitleProperty, new Binding("AccountName", converter: (IValueConverter)GetResource("ToTitleCase")));
                card.SetBinding(CardClosedPurposeAccount.IconPurposeImageProperty, new Binding("Category", converter: (IValueConverter)GetResource("purposeAccountCategoryIdToImageConverter")));
                var statusImageConverter = (IValueConverter)GetResource("purposeAccountStatusToImageConverter");
                object goalStatusImages = GetResource("GoalAccountStatusImages");
                // The status image converter gets the GoalAccountStatusImages set as its
                // parameter, so the same converter can map statuses to other image sets.
                card.SetBinding(CardClosedPurposeAccount.IconPurposeStatusImageProperty, new Binding("AccountStatus", converter: statusImageConverter, converterParameter: goalStatusImages));
                // AccountStatus drives three properties (image, text, colour), each through its
                // own converter.
                card.SetBinding(CardClosedPurposeAccount.StatusTextProperty, new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToTextConverter")));
                card.SetBinding(CardClosedPurposeAccount.ProgressBarFillColorProperty, new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToColorConverter")));

                stackLayout.Children.Add(card);
                return stackLayout;
            }

            /// <summary>
            /// Looks a key up in parentValues in order, taking the first match, then in the
            /// application resources; returns null when no level defines the key.
            /// </summary>
            private object GetResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // An element's own Resources are checked before the same entry is tried as
                        // a ResourceDictionary, so a nearer definition hides one at the
                        // application level.
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object elementValue))
                            return elementValue;
                        if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue))
                            return dictionaryValue;
                    }
                }

                // Application.Current can be null outside a running app, so each part is
                // null-checked before the lookup.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;

                return null;
            }
        }
    }
}
