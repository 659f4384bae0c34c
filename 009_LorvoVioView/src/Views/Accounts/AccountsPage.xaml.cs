using System.CodeDom.Compiler;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.View.Resources;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using CardAccount = Obsato.Xamarin.Forms.View.Controls.CardAccount;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;


namespace LorvoVio.View.Views.Accounts {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, WrapInNavigationPage = false, NoHistory = true, Icon = "tab_accounts")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel> {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")] private CollectionView AccountCollectionView;

        public double WidthOfMenuItem { get; private set; }

        /// <summary>
        /// Shown as a tab of the main tabbed page, not wrapped in a navigation page and kept out of
        /// navigation history, so it has no back button.
        /// </summary>
        public AccountsPage() {
            // Builds the controls from the compiled XAML; named elements stay null until this
            // runs, so it must come before any code that touches them.
            InitializeComponent();

            // An empty title makes pages pushed from here show a back button without text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            var width = DeviceDisplay.MainDisplayInfo.Width;
            var density = DeviceDisplay.MainDisplayInfo.Density;
            WidthOfMenuItem = (width / density) / (4.3);
            InitializeAccountCollectionView();
        }

        // The rows of the account list: the group headings, the cards of accounts, goals and
        // offers, and the shortcut tiles.
        private object LoadAccountCardGroupHeaderFirstRowTemplate() => LoadDataTemplate();

        private object LoadAccountCardGroupHeaderOtherRowTemplate() => CreateHeaderTemplate().CreateContent();

        private object LoadAccountCardOtherRowTemplate() => new AccountCardTemplateLoader { parentValues = new object[] { this } }.LoadDataTemplate();

        private object LoadAccountCardSavingGoalRowTemplate() => LoadAccountTemplate();

        private object LoadAccountCardPromotionalRowTemplate() => LoadAccountTemplate();

        private object LoadShortcutItemTemplate() => new MenuItemTemplate { root = this }.LoadDataTemplate();

        /// <summary>
        /// Makes the XAML's account list the grouped list of cards: a heading per kind of account
        /// (the first with the balance toggle), the greeting and shortcuts above, and the card that
        /// adds a goal below.
        /// </summary>
        private void InitializeAccountCollectionView()
        {
            var accountCollectionView = accountListView;

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("AccountCollectionView", accountCollectionView);
            if (accountCollectionView.StyleId == null)
            {
                accountCollectionView.StyleId = "AccountCollectionView";
            }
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
        }

        private void OnAccountListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection lets the same account be opened again; the change this raises
            // carries no account, so it opens nothing.
            accountListView.SelectedItem = null;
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

        /// <summary>
        /// Builds the header row: the heading is centred in an auto-width middle column between two
        /// equal star columns, and the balance-visibility toggle sits at the end of the right
        /// column. Returns object, so callers receive the Grid untyped.
        /// </summary>
        private object LoadDataTemplate()
        {
            Grid grid = new Grid() { Padding = new Thickness(0, 40, 0, 4) };
            // The two outer star columns share the spare width equally, so column 1 stays centred
            // whatever width the toggle needs.
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

            var stackAmount = new StackLayout();
            stackAmount.SetValue (Grid.ColumnProperty, 1);
            stackAmount.VerticalOptions = LayoutOptions.Center;
            stackAmount.Style = (Style)Xamarin.Forms.Application.Current.Resources ["PrimaryLayout"];

            Label label = new Label();
            label.Margin = new Thickness (0.0);
            // Resolved against the inherited BindingContext, unlike the toggle bindings below,
            // which name this page as source explicitly.
            label.SetBinding(Label.TextProperty, new Binding("Header"));
            label.Style = (Style)Xamarin.Forms.Application.Current.Resources ["TextDarkestTextDarkerDark14StartTextAlignmentLabel"];
            stackAmount.Children.Add(label);
            grid.Children.Add(stackAmount);

            Grid gridHideView = new Grid();
            gridHideView.SetValue (Grid.ColumnProperty, 2);
            gridHideView.VerticalOptions = LayoutOptions.Center;
            gridHideView.HorizontalOptions = LayoutOptions.End;
            gridHideView.WidthRequest = 40.0;
            gridHideView.HeightRequest = 25.0;
            // Margins are set only for phone and tablet on iOS and Android; any other idiom or
            // platform keeps the default zero margin.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                if (Device.RuntimePlatform == Device.iOS)
                    gridHideView.Margin = new Thickness(0, 0, 32, 0);
                else if (Device.RuntimePlatform == Device.Android)
                    gridHideView.Margin = new Thickness(0, 0, 33, 1);
            }
            else if (Device.Idiom == TargetIdiom.Tablet)
            {
                if (Device.RuntimePlatform == Device.iOS)
                    gridHideView.Margin = new Thickness(0, 0, 137, 0);
                else if (Device.RuntimePlatform == Device.Android)
                    gridHideView.Margin = new Thickness(0, 0, 136, 1);
            }

            // The tap is on the 40x25 grid rather than the 19x16 image, so the touch target is
            // larger than the icon.
            TapGestureRecognizer tapGesture = new TapGestureRecognizer();
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ViewModel.ToggleBalanceVisibilityCommand", source: this));
            gridHideView.GestureRecognizers.Add(tapGesture);

            Image imageHideView = new Image();
            // Makes this page the image's context so the "ViewModel." path below resolves from the
            // page.
            imageHideView.SetBinding(BindableObject.BindingContextProperty, new Binding(".", source: this));
            imageHideView.WidthRequest = 19.0;
            imageHideView.HeightRequest = 16.0;
            imageHideView.VerticalOptions = LayoutOptions.Center;
            imageHideView.HorizontalOptions = LayoutOptions.End;
            // The "IsBalanceVisibleToImageSource" converter is the page's own (added with the list),
            // so it is read from the page's resources.
            imageHideView.SetBinding(Image.SourceProperty, new Binding("ViewModel.AccountsBalancesVisible", converter: (IValueConverter)Resources["IsBalanceVisibleToImageSource"]));
            gridHideView.Children.Add(imageHideView);
            grid.Children.Add(gridHideView);

            return grid;
        }

        /// <summary>
        /// Builds the header shown above the content; each call returns a new template, so every
        /// use gets its own layout instance.
        /// </summary>
        private DataTemplate CreateHeaderTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Padding = new Thickness(0, 30, 0, 0) };
                // Resource lookups cast directly and throw if the key is missing from application
                // resources.
                layout.Style = (Style)Application.Current.Resources["PrimaryLayout"];
                var header = new Label { HorizontalOptions = LayoutOptions.Center };
                header.Style = (Style)Application.Current.Resources["TextDarkestTextDarkerDark14StartTextAlignmentLabel"];
                // Binds by path name only, so the label reads the Header of the group the template
                // instance receives as its BindingContext.
                header.SetBinding(Label.TextProperty, nameof(AccountTypeGroup.Header)); 
                layout.Children.Add(header);
                return layout;
            });
        }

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

        /// <summary>
        /// Builds one shortcut tile: a 56-unit coloured circle with a 32-unit icon centred on it in
        /// a 70-high row, and the caption in a 30-high row below.
        /// </summary>
        private sealed class MenuItemTemplate
        {
            internal AccountsPage root;

            internal object LoadDataTemplate()
            {
                var grid = new Grid();

                var column = new ColumnDefinition();
                // The column width is bound to the page rather than to the item, so every tile
                // shares the page's WidthOfMenuItem and keeps following it as it changes.
                column.SetBinding(ColumnDefinition.WidthProperty, new Binding("WidthOfMenuItem", source: root));
                grid.ColumnDefinitions.Add(column);
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                var tap = new TapGestureRecognizer();
                // The parameter binding is set before the command. This way the command's
                // CanExecute is checked against the item's real parameter, not null.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("CommandParameter"));
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("Command"));
                // The recogniser sits on the whole grid, so a tap on the circle, the icon or the
                // caption all run the same command.
                grid.GestureRecognizers.Add(tap);

                var circle = new BoxView
                {
                    WidthRequest = 56,
                    HeightRequest = 56,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    CornerRadius = new CornerRadius(28)
                };
                Grid.SetColumn(circle, 0);
                Grid.SetRow(circle, 0);
                // The item's Index picks the circle colour from the ShortcutMenuColors resource
                // through the IndexToColor converter. Both are looked up once, when the template
                // is built.
                circle.SetBinding(BoxView.ColorProperty, new Binding("Index",
                    converter: FindResource("IndexToColor") as IValueConverter,
                    converterParameter: FindResource("ShortcutMenuColors")));
                grid.Children.Add(circle);

                var icon = new Image
                {
                    WidthRequest = 32,
                    HeightRequest = 32,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Aspect = Aspect.AspectFit
                };
                Grid.SetColumn(icon, 0);
                Grid.SetRow(icon, 0);
                icon.SetBinding(Image.SourceProperty, new Binding("IconResourceName"));
                grid.Children.Add(icon);

                var title = new Label
                {
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Fill,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = FindResource("TextDarkestBGDark11CenterTextAlignmentLabel") as Style
                };
                Grid.SetColumn(title, 0);
                Grid.SetRow(title, 1);
                title.SetBinding(Label.TextProperty, new Binding("Title"));
                grid.Children.Add(title);

                return grid;
            }

            /// <summary>
            /// Page resources win over application resources for the same key. If neither has the
            /// key, the result is null, and the "as" casts at the call sites quietly fall back to
            /// no converter or no style.
            /// </summary>
            private object FindResource(string key)
            {
                object value;
                if (root?.Resources != null && root.Resources.TryGetValue(key, out value))
                    return value;

                Application.Current.Resources.TryGetValue(key, out value);
                return value;
            }
        }
    }
}
