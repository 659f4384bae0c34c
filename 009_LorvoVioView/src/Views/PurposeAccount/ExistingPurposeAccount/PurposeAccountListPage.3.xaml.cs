#region Using Directives

using LorvoVio.Presentation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.Model.Mappers.Helper.Mapper;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using MvvmCross.Forms.Views;
using PurposeAccountResources = LorvoVio.View.Views.PurposeAccount.Resources;

#endregion

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyle(PresentationStyle.TertiaryNavigationBar)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PurposeAccountListPage : MvxContentPage<PurposeAccountListViewModel>
    {
        public PurposeAccountListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds one card per account, wrapped in a StackLayout. Bindings have no explicit source,
        /// so they resolve against the item's BindingContext, not this page's view model.
        /// </summary>
        private object LoadPurposeAccountTemplate()
        {
            var stackLayout = new StackLayout
            {
                Style = (Style)GetResource("TertiaryNoHighlightStackLayout")
            };

            var card = new CardPurposeAccount
            {
                FrameStyle = (Style)GetResource("SecondaryCardAccountFrame"),
                PurposeTitleStyle = (Style)GetResource("TextDarkestBGDark16BoldLabel"),
                GoalDescriptionStyle = (Style)GetResource("TextMidTextDarker12Label"),
                CurrentBalanceStyle = (Style)GetResource("TextDarkestBGDark16BoldLabel"),
                GoalDateStyle = (Style)GetResource("TextMidTextDarker12Label")
            };

            // AccountStatus drives three separate bindings: progress bar colour, status icon and
            // status text. Each goes through its own converter, so all three converters have to
            // accept the same status values.
            card.SetBinding(CardPurposeAccount.ProgressBarFillColorProperty,
                new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToColorConverter")));
            card.CurrencyStyle = (Style)GetResource("TextDarkestBGDark12Label");
            card.TotalSIAmountStyle = (Style)GetResource("TextMidTextDarker12BoldLabel");
            card.SetValue(VisualElement.MinimumHeightRequestProperty, 120d);

            card.SetBinding(CardPurposeAccount.PurposeTitleProperty,
                new Binding("AccountName", converter: (IValueConverter)GetResource("ToTitleCase")));
            // Set once as a fixed localized label, not bound, so every card shows the same
            // description text.
            card.SetValue(CardPurposeAccount.GoalDescriptionProperty, PurposeAccountResources.PurposeAccountListPurposeAccountCardSaveLabel);
            card.SetBinding(CardPurposeAccount.CurrentBalanceProperty, new Binding("CurrentBalance"));
            card.SetBinding(CardPurposeAccount.GoalDateProperty, new Binding("DueDate"));
            card.SetBinding(CardPurposeAccount.IconPurposeImageProperty,
                new Binding("Category", converter: (IValueConverter)GetResource("purposeAccountCategoryIdToImageConverter")));
            card.SetBinding(CardPurposeAccount.ProgressBarProgressProperty, new Binding("AccountProgress"));
            // GoalAccountStatusImages is passed as the converter parameter, so the status-to-image
            // mapping comes from that resource.
            card.SetBinding(CardPurposeAccount.IconPurposeStatusImageProperty,
                new Binding("AccountStatus",
                    converter: (IValueConverter)GetResource("purposeAccountStatusToImageConverter"),
                    converterParameter: GetResource("GoalAccountStatusImages")));
            card.SetBinding(CardPurposeAccount.StatusTextProperty,
                new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToTextConverter")));
            card.SetBinding(CardPurposeAccount.TotalSIAmountProperty, new Binding("TotalSIAmount"));

            stackLayout.Children.Add(card);
            return stackLayout;
        }

        private object GetResource(string key)
        {
            // Page-level resources are checked first, so a key defined in this page's XAML
            // overrides the application-wide one with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            // The indexer on a ResourceDictionary throws KeyNotFoundException when the key is
            // absent, so a style or converter key that exists in neither dictionary fails here
            // instead of returning null.
            return Application.Current.Resources[key];
        }
    }
}
