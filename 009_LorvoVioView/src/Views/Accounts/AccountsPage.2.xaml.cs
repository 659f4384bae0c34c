using System;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LorvoVio.View.Views.Accounts
{
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_accounts")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
        public AccountsPage()
        {
            InitializeComponent();

            // An empty title makes pages pushed from here show a back button without text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
        }

        private void InitializeComponent()
        {
            var accountCollectionView = new CollectionView();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("accountsPage", this);
            if (StyleId == null)
            {
                StyleId = "accountsPage";
            }
            nameScope.RegisterName("AccountCollectionView", accountCollectionView);
            if (accountCollectionView.StyleId == null)
            {
                accountCollectionView.StyleId = "AccountCollectionView";
            }
            accountsPage = this;
            AccountCollectionView = accountCollectionView;

            var converters = new ResourceDictionary();
            converters.Add("IsBalanceVisibleToImageSource", new IsBalanceVisibleToImageSourceValueConverter());

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Title = ViewResources.AccountsPageTitle;
            Resources.Add(converters);

            var groupHeaderFirstRowTemplate = new DataTemplate(LoadAccountCardGroupHeaderFirstRowTemplate);
            Resources.Add("accountCardGroupHeaderFirstRowTemplate", groupHeaderFirstRowTemplate);
            var groupHeaderOtherRowTemplate = new DataTemplate(LoadAccountCardGroupHeaderOtherRowTemplate);
            Resources.Add("accountCardGroupHeaderOtherRowTemplate", groupHeaderOtherRowTemplate);

            var groupHeaderSelector = new DataTemplateSelectorAccountCardGroupHeader
            {
                FirstRowTemplate = groupHeaderFirstRowTemplate,
                OtherRowTemplate = groupHeaderOtherRowTemplate
            };
            Resources.Add("dataTemplateSelectorAccountCardGroupHeader", groupHeaderSelector);

            var otherRowTemplate = new DataTemplate(LoadAccountCardOtherRowTemplate);
            Resources.Add("accountCardOtherRowTemplate", otherRowTemplate);
            var savingGoalRowTemplate = new DataTemplate(LoadAccountCardSavingGoalRowTemplate);
            Resources.Add("accountCardSavingGoalRowTemplate", savingGoalRowTemplate);
            var promotionalRowTemplate = new DataTemplate(LoadAccountCardPromotionalRowTemplate);
            Resources.Add("accountCardPromotionalRowTemplate", promotionalRowTemplate);

            var itemSelector = new DataTemplateSelectorAccountCardItem
            {
                OtherRowTemplate = otherRowTemplate,
                PromotionalRowTemplate = promotionalRowTemplate,
                SavingGoalRowTemplate = savingGoalRowTemplate
            };
            Resources.Add("dataTemplateSelectorAccountCardItem", itemSelector);

            accountCollectionView.IsGrouped = true;
            accountCollectionView.SelectionMode = SelectionMode.Single;
            accountCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "ListItemAccountCommand");
            accountCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: accountCollectionView));
            accountCollectionView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            accountCollectionView.ItemSizingStrategy = Device.RuntimePlatform == Device.iOS
                ? ItemSizingStrategy.MeasureFirstItem
                : ItemSizingStrategy.MeasureAllItems;
            accountCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "GroupedAccounts");
            accountCollectionView.GroupHeaderTemplate = groupHeaderSelector;
            accountCollectionView.Margin = new Thickness(0, 10, 0, 0);
            accountCollectionView.ItemTemplate = itemSelector;

            var captionLabel = new Label
            {
                Style = (Style)FindStaticResource("TextDarkestTextDarkerDark22BoldLabel"),
                LineBreakMode = LineBreakMode.TailTruncation,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 46, 0, 24)
            };
            captionLabel.SetBinding(Label.TextProperty, new Binding("Caption", converter: (IValueConverter)FindStaticResource("ToTitleCase")));

            var shortcutsLayout = new FlexLayout
            {
                AlignContent = FlexAlignContent.Center,
                AlignItems = FlexAlignItems.Center,
                JustifyContent = FlexJustify.Center
            };
            shortcutsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ShortcutItems");
            BindableLayout.SetItemTemplate(shortcutsLayout, new DataTemplate(LoadShortcutItemTemplate));

            var shortcutsScrollView = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Content = shortcutsLayout
            };

            var header = new StackLayout();
            header.Children.Add(captionLabel);
            header.Children.Add(shortcutsScrollView);
            accountCollectionView.Header = header;

            accountCollectionView.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical)
            {
                ItemSpacing = 0
            };

            Thickness footerPadding;
            if (Device.Idiom == TargetIdiom.Phone)
            {
                footerPadding = new Thickness(16, 10);
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                footerPadding = new Thickness(120, 10, 120, 0);
            }
            else
            {
                footerPadding = default(Thickness);
            }

            var addPurposeAccountCard = new CardAddPurposeAccount
            {
                FrameStyle = (Style)FindStaticResource("WhiteTransparentFilterFrame"),
                AddGoalStyle = (Style)FindStaticResource("SmileCare16BoldLabel"),
                HeightRequest = 120,
                Padding = footerPadding
            };
            addPurposeAccountCard.SetBinding(IsVisibleProperty, "IsNewPurposeAccount");
            addPurposeAccountCard.SetValue(CardAddPurposeAccount.IconAddProperty, ImageSource.FromFile("add_saving_goal_account.png"));
            addPurposeAccountCard.SetBinding(CardAddPurposeAccount.AddGoalProperty, "AddGoalTitle");
            addPurposeAccountCard.SetBinding(CardAddPurposeAccount.CommandProperty, "AddNewPurposeAccountCommand");
            accountCollectionView.Footer = addPurposeAccountCard;

            Content = accountCollectionView;
        }

        /// <summary>
        /// Looks up a resource on the page first, then falls back to the application dictionary,
        /// whose indexer throws KeyNotFoundException when the key exists in neither.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
