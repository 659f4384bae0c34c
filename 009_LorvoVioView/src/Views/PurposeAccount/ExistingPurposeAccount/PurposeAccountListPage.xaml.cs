/*
 * Builds, in code, a two-tab list of goal accounts: an active tab with a saved-total header, goal
 * cards and an add-goal card as the list footer, and a closed tab with an empty-state block above
 * closed-goal cards. Every control binds to view-model properties by name. Card visuals come from
 * DataTemplates whose LoadTemplate delegates call loader objects later, once per shown item.
 * Selecting a card in either list runs ListItemPurposeAccountCommand with that card's item.
 */
using MvvmCross;
using MvvmCross.Forms.Views;
using LorvoVio.Presentation;
using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.PurposeAccount.PurposeAccountList;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Obsato.Xamarin.Forms.View.Controls;
using Xamarin.Forms.Xaml;
using LorvoVio.View.Shared;
using Tab = Obsato.Xamarin.Forms.View.Controls.Tab;
using ScrollView = Xamarin.Forms.ScrollView;
using PurposeAccountResources = LorvoVio.View.Views.PurposeAccount.Resources;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyleAttribute("TertiaryNavigationBar")]
    public partial class PurposeAccountListPage : MvxContentPage<PurposeAccountListViewModel>
    {
        /// <summary>
        /// Both list fields are assigned only at the end of InitializeComponent, after each view is
        /// fully configured.
        /// </summary>
        private CollectionView PurposeAccountCollectionView;
        private CollectionView ClosedPurposeAccountCollectionView;

        public PurposeAccountListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Converters enter the page's resources before any template exists, because the card
        /// loaders find them by key when cells render; the same EmptyListToBoolConverter instance
        /// also drives the empty-state IsVisible binding. Each list passes its own SelectedItem as
        /// the selection command's parameter. Tabs are appended to the list TabControl already
        /// holds as ItemsSource, which the cast requires to be a List&lt;Tab&gt;. The add card's
        /// vertical margin is 16 on iOS, 4 on Android and unset elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            var emptyListToBoolConverter = new EmptyListToBoolConverter();
            var converters = new ResourceDictionary
            {
                { "purposeAccountStatusToColorConverter", new PurposeAccountStatusToColorConverter() },
                { "purposeAccountStatusToImageConverter", new PurposeAccountStatusToImageConverter() },
                { "purposeAccountStatusToTextConverter", new PurposeAccountStatusToTextConverter() },
                { "emptyListToBoolConverter", emptyListToBoolConverter },
                { "purposeAccountCategoryIdToImageConverter", new PurposeAccountCategoryIdToImageConverter() }
            };

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            Style = (Style)FindStaticResource("BGLightBlackLayout");
            Title = PurposeAccountResources.PurposeAccountListPageTitle;
            Resources.Add(converters);

            var purposeAccountCardTemplate = new DataTemplate();
            var purposeAccountCardTemplateLoader = new PurposeAccountCardTemplateLoader();
            purposeAccountCardTemplateLoader.parentValues = new object[] { purposeAccountCardTemplate, this };
            purposeAccountCardTemplateLoader.root = this;
            ((Xamarin.Forms.Internals.IDataTemplate)purposeAccountCardTemplate).LoadTemplate = purposeAccountCardTemplateLoader.LoadDataTemplate;
            Resources.Add("purposeAccountCardTemplate", purposeAccountCardTemplate);

            var closedPurposeAccountCardTemplate = new DataTemplate();
            var closedPurposeAccountCardTemplateLoader = new ClosedPurposeAccountCardTemplateLoader();
            closedPurposeAccountCardTemplateLoader.parentValues = new object[] { closedPurposeAccountCardTemplate, this };
            closedPurposeAccountCardTemplateLoader.root = this;
            ((Xamarin.Forms.Internals.IDataTemplate)closedPurposeAccountCardTemplate).LoadTemplate = closedPurposeAccountCardTemplateLoader.LoadDataTemplate;
            Resources.Add("closedPurposeAccountCardTemplate", closedPurposeAccountCardTemplate);

            var tabControl = new TabControl
            {
                Margin = new Thickness(-12, 0),
                Padding = new Thickness(0),
                TabHeaderItemStyle = (Style)FindStaticResource("SecondaryTabHeaderItem"),
                Style = (Style)FindStaticResource("SecondaryTabControl")
            };

            // Active goals tab
            var summaryLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(35, 27, 35, 17),
                Style = (Style)FindStaticResource("TertiaryLayout")
            };
            summaryLayout.Children.Add(new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Text = PurposeAccountResources.PurposeAccountListSummaryHeaderItemLabel,
                Style = (Style)FindStaticResource("TextDarkestBGDark14Label")
            });

            var totalSavedLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            var currencySymbolLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                Style = (Style)FindStaticResource("TextDarkestBGDark16Label")
            };
            currencySymbolLabel.SetBinding(Label.TextProperty, "TotalSavedCurrencySymbol");
            totalSavedLayout.Children.Add(currencySymbolLabel);

            var totalSavedLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.End,
                Style = (Style)FindStaticResource("TextDarkestBGDark22BoldLabel")
            };
            totalSavedLabel.SetBinding(Label.TextProperty, "TotalSaved");
            totalSavedLayout.Children.Add(totalSavedLabel);
            summaryLayout.Children.Add(totalSavedLayout);

            var activeGoalsLayout = new StackLayout();
            activeGoalsLayout.Children.Add(summaryLayout);

            var purposeAccountCollectionView = new CollectionView
            {
                StyleId = "PurposeAccountCollectionView",
                Margin = new Thickness(16),
                Style = (Style)FindStaticResource("TertiaryCollectionView"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsGrouped = false,
                SelectionMode = SelectionMode.Single,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemTemplate = purposeAccountCardTemplate,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 16 }
            };
            purposeAccountCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "ListItemPurposeAccountCommand");
            purposeAccountCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: purposeAccountCollectionView));
            purposeAccountCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "ActiveGoalAccounts");

            var addPurposeAccountCard = new CardAddPurposeAccount
            {
                FrameStyle = (Style)FindStaticResource("SecondaryCardAccountFrame"),
                AddGoalStyle = (Style)FindStaticResource("SmileCare16BoldMiddleTruncationLabel"),
                HeightRequest = 120
            };
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    addPurposeAccountCard.Margin = new Thickness(0, 16);
                    break;
                case Device.Android:
                    addPurposeAccountCard.Margin = new Thickness(0, 4);
                    break;
            }
            addPurposeAccountCard.SetValue(CardAddPurposeAccount.IconAddProperty, ImageSource.FromFile("add_saving_goal_account.png"));
            addPurposeAccountCard.SetBinding(CardAddPurposeAccount.AddGoalProperty, "AddGoalTitle");
            addPurposeAccountCard.SetBinding(CardAddPurposeAccount.CommandProperty, "AddNewSavingGoalCommand");

            var footerLayout = new StackLayout();
            footerLayout.Children.Add(addPurposeAccountCard);
            purposeAccountCollectionView.Footer = footerLayout;
            activeGoalsLayout.Children.Add(purposeAccountCollectionView);

            var activeGoalsTab = new Tab();
            activeGoalsTab.SetValue(Tab.TitleProperty, PurposeAccountResources.PurposeAccountsListTabTitleActiveGoals);
            activeGoalsTab.SetValue(Tab.ContentProperty, activeGoalsLayout);
            ((List<Tab>)tabControl.GetValue(TabControl.ItemsSourceProperty)).Add(activeGoalsTab);

            // Closed goals tab
            var closedGoalsLayout = new StackLayout
            {
                Margin = new Thickness(16)
            };

            var emptyStateLayout = new StackLayout();
            emptyStateLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("ClosedGoalAccounts", converter: emptyListToBoolConverter));

            var emptyStateImage = new TintedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 70, 0, 35),
                TintColor = (Color)FindStaticResource("BlurWhite"),
                Source = ImageSource.FromFile("close_goal_placeholder")
            };
            emptyStateLayout.Children.Add(emptyStateImage);

            emptyStateLayout.Children.Add(new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(34, 0),
                Text = PurposeAccountResources.EmptyStateTitle,
                Style = (Style)FindStaticResource("TextDarkestBGDark16BoldLabel")
            });

            emptyStateLayout.Children.Add(new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(25, 0),
                Margin = new Thickness(34, 0),
                Text = PurposeAccountResources.EmptyStateBody,
                Style = (Style)FindStaticResource("TextDarkestBGDark14Label")
            });
            closedGoalsLayout.Children.Add(emptyStateLayout);

            var closedPurposeAccountCollectionView = new CollectionView
            {
                StyleId = "ClosedPurposeAccountCollectionView",
                Margin = new Thickness(16),
                Style = (Style)FindStaticResource("TertiaryCollectionView"),
                SelectionMode = SelectionMode.Single,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemTemplate = closedPurposeAccountCardTemplate,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 16 }
            };
            closedPurposeAccountCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "ListItemPurposeAccountCommand");
            closedPurposeAccountCollectionView.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: closedPurposeAccountCollectionView));
            closedPurposeAccountCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "ClosedGoalAccounts");
            closedGoalsLayout.Children.Add(closedPurposeAccountCollectionView);

            var closedGoalsTab = new Tab();
            closedGoalsTab.SetValue(Tab.TitleProperty, PurposeAccountResources.PurposeAccountsListTabTitleClosedGoals);
            closedGoalsTab.SetValue(Tab.ContentProperty, closedGoalsLayout);
            ((List<Tab>)tabControl.GetValue(TabControl.ItemsSourceProperty)).Add(closedGoalsTab);

            PurposeAccountCollectionView = purposeAccountCollectionView;
            ClosedPurposeAccountCollectionView = closedPurposeAccountCollectionView;

            var contentLayout = new StackLayout();
            contentLayout.Children.Add(tabControl);
            Content = new ScrollView { Content = contentLayout };
        }

        /// <summary>
        /// What a card template's loader starts from: the template and the page it stands in
        /// (parentValues), whose resources it reads first.
        /// </summary>
        private abstract class CardTemplateLoader
        {
            /// <summary>
            /// Holds the DataTemplate and the page; GetResource searches only entries that are a
            /// VisualElement or ResourceDictionary, so the template is passed over and the page's
            /// resources are what gets checked.
            /// </summary>
            internal object[] parentValues;
            internal PurposeAccountListPage root;

            /// <summary>
            /// Returns the first match in parentValues order, then from application resources, else
            /// null; callers cast the result, so a missing style or converter becomes null instead
            /// of an error.
            /// </summary>
            protected object GetResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object elementValue))
                            return elementValue;
                        if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue))
                            return dictionaryValue;
                    }
                }

                // ToTitleCase and GoalAccountStatusImages are not added to the page's resources in
                // this file, so they can only come from here.
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;

                return null;
            }
        }

        private class PurposeAccountCardTemplateLoader : CardTemplateLoader
        {
            /// <summary>
            /// Runs each time the list needs a new active-goal cell, building a fresh card whose
            /// values are bindings on the item's properties.
            /// </summary>
            internal object LoadDataTemplate()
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

                card.SetBinding(CardPurposeAccount.ProgressBarFillColorProperty,
                    new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToColorConverter")));
                card.CurrencyStyle = (Style)GetResource("TextDarkestBGDark12Label");
                card.TotalSIAmountStyle = (Style)GetResource("TextMidTextDarker12BoldLabel");
                card.SetValue(VisualElement.MinimumHeightRequestProperty, 120d);

                card.SetBinding(CardPurposeAccount.PurposeTitleProperty,
                    new Binding("AccountName", converter: (IValueConverter)GetResource("ToTitleCase")));
                // Fixed resource text, identical on every card and not bound to the item.
                card.SetValue(CardPurposeAccount.GoalDescriptionProperty, PurposeAccountResources.PurposeAccountListPurposeAccountCardSaveLabel);
                card.SetBinding(CardPurposeAccount.CurrentBalanceProperty, new Binding("CurrentBalance"));
                card.SetBinding(CardPurposeAccount.GoalDateProperty, new Binding("DueDate"));
                card.SetBinding(CardPurposeAccount.IconPurposeImageProperty,
                    new Binding("Category", converter: (IValueConverter)GetResource("purposeAccountCategoryIdToImageConverter")));
                card.SetBinding(CardPurposeAccount.ProgressBarProgressProperty, new Binding("AccountProgress"));
                // AccountStatus feeds three bindings (bar colour, status image, status text); the
                // image converter also receives the GoalAccountStatusImages resource as its
                // parameter.
                card.SetBinding(CardPurposeAccount.IconPurposeStatusImageProperty,
                    new Binding("AccountStatus",
                        converter: (IValueConverter)GetResource("purposeAccountStatusToImageConverter"),
                        converterParameter: GetResource("GoalAccountStatusImages")));
                card.SetBinding(CardPurposeAccount.StatusTextProperty,
                    new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToTextConverter")));
                card.SetBinding(CardPurposeAccount.TotalSIAmountProperty, new Binding("TotalSIAmount"));

                stackLayout.Children.Add(card);
                // The wrapping StackLayout, not the card, is the cell's root element.
                return stackLayout;
            }
        }

        private class ClosedPurposeAccountCardTemplateLoader : CardTemplateLoader
        {
            /// <summary>
            /// Same frame, title, category icon and status colour, image and text as the active
            /// card, but no balance, date, progress value or amount.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var card = new CardClosedPurposeAccount();
                var stackLayout = new StackLayout();
                stackLayout.Style = (Style)GetResource("TertiaryNoHighlightStackLayout");
                card.FrameStyle = (Style)GetResource("SecondaryCardAccountFrame");
                card.PurposeTitleStyle = (Style)GetResource("TextDarkestBGDark16BoldLabel");
                card.SetBinding(CardClosedPurposeAccount.PurposeTitleProperty, new Binding("AccountName", converter: (IValueConverter)GetResource("ToTitleCase")));
                card.SetBinding(CardClosedPurposeAccount.IconPurposeImageProperty, new Binding("Category", converter: (IValueConverter)GetResource("purposeAccountCategoryIdToImageConverter")));
                var statusImageConverter = (IValueConverter)GetResource("purposeAccountStatusToImageConverter");
                object goalStatusImages = GetResource("GoalAccountStatusImages");
                card.SetBinding(CardClosedPurposeAccount.IconPurposeStatusImageProperty, new Binding("AccountStatus", converter: statusImageConverter, converterParameter: goalStatusImages));
                card.SetBinding(CardClosedPurposeAccount.StatusTextProperty, new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToTextConverter")));
                card.SetBinding(CardClosedPurposeAccount.ProgressBarFillColorProperty, new Binding("AccountStatus", converter: (IValueConverter)GetResource("purposeAccountStatusToColorConverter")));

                stackLayout.Children.Add(card);
                return stackLayout;
            }
        }

        /// <summary>
        /// Looks in the page's own resources first, so the converters added in InitializeComponent
        /// can be found. Otherwise it falls back to application resources (TryGetValue also
        /// searches the colours and strings their styles merge), whose indexer throws if the key
        /// is absent.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
