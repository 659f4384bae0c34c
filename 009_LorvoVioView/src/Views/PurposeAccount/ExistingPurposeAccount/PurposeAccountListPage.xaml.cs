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
using PurposeAccountResources = LorvoVio.View.Views.PurposeAccount.Resources;

namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    [PresentationStyleAttribute("TertiaryNavigationBar")]
    public partial class PurposeAccountListPage : MvxContentPage<PurposeAccountListViewModel>
    {
        public PurposeAccountListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the layout in code. Templates must be registered before the collection views use
        /// them.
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
        /// Looks in the page's own resources first, so the converters added in InitializeComponent
        /// can be found. Otherwise it falls back to application resources, whose indexer throws if
        /// the key is absent.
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
