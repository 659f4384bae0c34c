/*
 * Builds the existing-goal detail page in code as one scrolling stack, binding each element to
 * view-model properties by name; AccountStatus converters, null checks and an empty-list check
 * decide which balance, progress, message and history sections show.
 */
namespace LorvoVio.View.Views.PurposeAccount.ExistingPurposeAccount
{
    using LorvoVio.View.Shared;
    using LorvoVio.View.Views.PurposeAccount.CreateGoalOverview;
    using LorvoVio.ViewModel.ViewModels.PurposeAccount.ExistingGoalDetails;
    using MvvmCross.Forms.Views;
    using Xamarin.Forms;
    using PurposeAccountResources = LorvoVio.View.Views.PurposeAccount.Resources;

    public partial class ExistingGoalDetailsPage : MvxContentPage<ExistingGoalDetailsViewModel>
    {
        private void InitializeComponent()
        {
            var purposeAccountStatusToColorConverter = new PurposeAccountStatusToColorConverter();
            var purposeAccountStatusToImageConverter = new PurposeAccountStatusToImageConverter();
            var purposeAccountStatusToTextConverter = new PurposeAccountStatusToTextConverter();
            var emptyListToBoolConverter = new EmptyListToBoolConverter();
            var purposeAccountStatusToAllowedBoolConverter = new PurposeAccountStatusToAllowedBoolConverter();
            var purposeAccountCategoryIdToImageConverter = new PurposeAccountCategoryIdToImageConverter();

            var pageResources = new ResourceDictionary();
            pageResources.Add("purposeAccountStatusToColorConverter", purposeAccountStatusToColorConverter);
            pageResources.Add("purposeAccountStatusToImageConverter", purposeAccountStatusToImageConverter);
            pageResources.Add("purposeAccountStatusToTextConverter", purposeAccountStatusToTextConverter);
            pageResources.Add("emptyListToBoolConverter", emptyListToBoolConverter);
            pageResources.Add("purposeAccountStatusToAllowedBoolConverter", purposeAccountStatusToAllowedBoolConverter);
            pageResources.Add("purposeAccountCategoryIdToImageConverter", purposeAccountCategoryIdToImageConverter);
            Resources = pageResources;

            SetValue(global::Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            SetBinding(TitleProperty, new Binding("Title"));

            var stkMain = new StackLayout();

            // Category picture
            var frmHeader = new Frame
            {
                HeightRequest = 250d,
                Padding = new Thickness(0),
                HasShadow = false
            };
            var imgCategory = new Image { Aspect = Aspect.Fill };
            imgCategory.SetBinding(Image.SourceProperty, new Binding("Category", converter: purposeAccountCategoryIdToImageConverter));
            frmHeader.Content = imgCategory;
            stkMain.Children.Add(frmHeader);

            // Balance and target
            var stkStatusAndBalance = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 16d, 0, 8d)
            };
            stkStatusAndBalance.SetBinding(VisualElement.IsVisibleProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToAllowedBoolConverter,
                converterParameter: GetStaticResource("StatusForProgressBar")));

            var stkAmounts = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End
            };
            var lblCurrentBalanceCurrency = new Label
            {
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 0, 4d)
            };
            lblCurrentBalanceCurrency.SetBinding(Label.TextProperty, new Binding("CurrentBalanceCurrencySymbol"));
            lblCurrentBalanceCurrency.Style = (Style)GetStaticResource("IntenseTextDarkerDark14Label");
            stkAmounts.Children.Add(lblCurrentBalanceCurrency);

            var lblCurrentBalance = new Label { VerticalTextAlignment = TextAlignment.End };
            lblCurrentBalance.SetBinding(Label.TextProperty, new Binding("CurrentBalance"));
            lblCurrentBalance.Style = (Style)GetStaticResource("IntenseTextDarkerDark22BoldLabel");
            stkAmounts.Children.Add(lblCurrentBalance);
            stkStatusAndBalance.Children.Add(stkAmounts);

            var lblDueDateCaption = new Label();
            lblDueDateCaption.Style = (Style)GetStaticResource("TextMidTextDarker12Label");
            var fmtDueDateCaption = new FormattedString();
            fmtDueDateCaption.Spans.Add(new Span { Text = PurposeAccountResources.Save });
            fmtDueDateCaption.Spans.Add(new Span { Text = " " });
            var spnTotalAmountCurrency = new Span();
            spnTotalAmountCurrency.SetBinding(Span.TextProperty, new Binding("TotalAmountCurrencySymbol"));
            spnTotalAmountCurrency.Style = (Style)GetStaticResource("TextMidTextDarker12BoldLabel");
            fmtDueDateCaption.Spans.Add(spnTotalAmountCurrency);
            var spnTotalAmount = new Span();
            spnTotalAmount.SetBinding(Span.TextProperty, new Binding("TotalAmount"));
            spnTotalAmount.Style = (Style)GetStaticResource("TextMidTextDarker12BoldLabel");
            fmtDueDateCaption.Spans.Add(spnTotalAmount);
            fmtDueDateCaption.Spans.Add(new Span { Text = " " });
            fmtDueDateCaption.Spans.Add(new Span { Text = PurposeAccountResources.By });
            fmtDueDateCaption.Spans.Add(new Span { Text = " " });
            var spnDueDate = new Span();
            spnDueDate.SetBinding(Span.TextProperty, new Binding("DueDate"));
            fmtDueDateCaption.Spans.Add(spnDueDate);
            lblDueDateCaption.FormattedText = fmtDueDateCaption;
            stkStatusAndBalance.Children.Add(lblDueDateCaption);
            stkMain.Children.Add(stkStatusAndBalance);

            // Current balance only
            var stkBalance = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 16d, 0, 0)
            };
            stkBalance.SetBinding(VisualElement.IsVisibleProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToAllowedBoolConverter,
                converterParameter: GetStaticResource("StatusForCurrentBalance")));

            var lblBalanceCaption = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = PurposeAccountResources.CurrentBalance
            };
            lblBalanceCaption.Style = (Style)GetStaticResource("TextMidTextDarker12Label");
            lblBalanceCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("MessageBody1",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            stkBalance.Children.Add(lblBalanceCaption);

            var stkBalanceAmount = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, -2d, 0, 0)
            };
            var lblBalanceCurrency = new Label
            {
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(0, 0, 0, 4d)
            };
            lblBalanceCurrency.SetBinding(Label.TextProperty, new Binding("CurrentBalanceCurrencySymbol"));
            lblBalanceCurrency.Style = (Style)GetStaticResource("IntenseTextDarkerDark14Label");
            stkBalanceAmount.Children.Add(lblBalanceCurrency);

            var lblBalance = new Label { VerticalTextAlignment = TextAlignment.End };
            lblBalance.SetBinding(Label.TextProperty, new Binding("CurrentBalance"));
            lblBalance.Style = (Style)GetStaticResource("IntenseTextDarkerDark22BoldLabel");
            stkBalanceAmount.Children.Add(lblBalance);
            stkBalance.Children.Add(stkBalanceAmount);
            stkMain.Children.Add(stkBalance);

            // Progress
            var progExistingGoalProgress = new ProgressBar
            {
                Margin = new Thickness(16d, 8d, 16d, 0),
                ScaleY = 1.5d
            };
            progExistingGoalProgress.SetBinding(ProgressBar.ProgressProperty, new Binding("AccountProgress"));
            progExistingGoalProgress.SetBinding(VisualElement.IsVisibleProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToAllowedBoolConverter,
                converterParameter: GetStaticResource("StatusForProgressBar")));
            progExistingGoalProgress.SetBinding(ProgressBar.ProgressColorProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToColorConverter));
            stkMain.Children.Add(progExistingGoalProgress);

            // Status
            var stkStatus = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 16d, 0, 0)
            };
            var imgPurposeStatus = new global::Obsato.Xamarin.Forms.View.Controls.TintedImage();
            imgPurposeStatus.TintColor = (Color)GetStaticResource("BlurWhite");
            imgPurposeStatus.SetBinding(Image.SourceProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToImageConverter,
                converterParameter: GetStaticResource("GoalAccountStatusImages")));
            stkStatus.Children.Add(imgPurposeStatus);

            var lblPurposeStatus = new Label();
            lblPurposeStatus.Style = (Style)GetStaticResource("TextDarkestBGDark12BoldLabel");
            lblPurposeStatus.SetBinding(Label.TextColorProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToColorConverter));
            lblPurposeStatus.SetBinding(Label.TextProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToTextConverter));
            lblPurposeStatus.VerticalTextAlignment = TextAlignment.Center;
            stkStatus.Children.Add(lblPurposeStatus);
            stkMain.Children.Add(stkStatus);

            // Messages
            var lblDetailsHeader = new Label
            {
                Margin = new Thickness(16d, 16d, 16d, 0),
                HorizontalTextAlignment = TextAlignment.Center
            };
            lblDetailsHeader.SetBinding(Label.TextProperty, new Binding("MessageHeader"));
            lblDetailsHeader.SetBinding(VisualElement.IsVisibleProperty, new Binding("MessageHeader",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            lblDetailsHeader.Style = (Style)GetStaticResource("IntenseTextDarkerDark20BoldLabel");
            stkMain.Children.Add(lblDetailsHeader);

            var lblDetailsPart1 = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(16d, 9d, 16d, 15d),
                LineHeight = 1.2d
            };
            lblDetailsPart1.SetBinding(Label.TextProperty, new Binding("MessageBody1"));
            lblDetailsPart1.SetBinding(VisualElement.IsVisibleProperty, new Binding("MessageBody1",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            lblDetailsPart1.Style = (Style)GetStaticResource("TextDarkestBGDark14Label");
            stkMain.Children.Add(lblDetailsPart1);

            var lblDetailsPart2 = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(16d, 0),
                LineHeight = 1.2d
            };
            lblDetailsPart2.SetBinding(Label.TextProperty, new Binding("MessageBody2"));
            lblDetailsPart2.SetBinding(VisualElement.IsVisibleProperty, new Binding("MessageBody2",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            lblDetailsPart2.Style = (Style)GetStaticResource("TextDarkestBGDark14Label");
            stkMain.Children.Add(lblDetailsPart2);

            var stkNotification = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(16d, 10d)
            };
            stkNotification.SetBinding(VisualElement.IsVisibleProperty, new Binding("MessageNote",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            var lblDetailsNote = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                LineHeight = 1.2d
            };
            lblDetailsNote.Style = (Style)GetStaticResource("NotificationLabel");
            lblDetailsNote.SetBinding(Label.TextProperty, new Binding("MessageNote"));
            lblDetailsNote.SetBinding(VisualElement.IsVisibleProperty, new Binding("MessageNote",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            stkNotification.Children.Add(lblDetailsNote);
            stkMain.Children.Add(stkNotification);

            // Action
            var btnGoal = new Button
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(16d, 16d, 16d, 24d),
                Padding = new Thickness(24d, 8d)
            };
            btnGoal.SetBinding(Button.TextProperty, new Binding("GoalActionText"));
            btnGoal.Style = (Style)GetStaticResource("SmileCareButton");
            btnGoal.SetBinding(VisualElement.IsVisibleProperty, new Binding("GoalActionText",
                converter: (IValueConverter)GetStaticResource("NullToBoolConverter")));
            btnGoal.SetBinding(Button.CommandProperty, new Binding("GoalActionCommand"));
            stkMain.Children.Add(btnGoal);

            // Goal details
            var stkOverview = new StackLayout();
            stkOverview.Style = (Style)GetStaticResource("BGLightTextDarkestLayout");
            stkOverview.Padding = new Thickness(0);
            var lblGoalDetails = new Label
            {
                Margin = new Thickness(16d, 20d),
                Text = PurposeAccountResources.GoalDetails
            };
            lblGoalDetails.Style = (Style)GetStaticResource("TextDarkestBGDark12Label");
            stkOverview.Children.Add(lblGoalDetails);
            stkMain.Children.Add(stkOverview);

            var ucDetails = new PurposeAccountSummary();
            ucDetails.SetBinding(global::LorvoVio.Presentation.ListTransactionDetails.ListTransactionDetails.ItemsSourceProperty, new Binding("GoalSummary"));
            ucDetails.Margin = new Thickness(16d);
            ucDetails.IsWrappedInSeparatorEnabled = false;
            stkMain.Children.Add(ucDetails);

            // History
            var stkTransactions = new StackLayout();
            stkTransactions.Style = (Style)GetStaticResource("BGLightTextDarkestLayout");
            stkTransactions.Padding = new Thickness(0);
            var lblHistory = new Label
            {
                Margin = new Thickness(16d, 20d),
                Text = PurposeAccountResources.History
            };
            lblHistory.Style = (Style)GetStaticResource("TextDarkestBGDark12Label");
            stkTransactions.Children.Add(lblHistory);
            stkMain.Children.Add(stkTransactions);

            var stkEmptyTransaction = new StackLayout { Margin = new Thickness(0, 25d, 0, 0) };
            stkEmptyTransaction.SetBinding(VisualElement.IsVisibleProperty, new Binding("GoalTransactions",
                converter: emptyListToBoolConverter));
            var lblEmptyHistoryTitle = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                Text = PurposeAccountResources.EmptyHistoryTitle
            };
            lblEmptyHistoryTitle.Style = (Style)GetStaticResource("TextDarkestBGDark12Label");
            stkEmptyTransaction.Children.Add(lblEmptyHistoryTitle);

            var btnAddMoney = new global::Obsato.Xamarin.Forms.View.Controls.ButtonLink
            {
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(34d, 0)
            };
            btnAddMoney.SetBinding(VisualElement.IsVisibleProperty, new Binding("AccountStatus",
                converter: purposeAccountStatusToAllowedBoolConverter,
                converterParameter: GetStaticResource("StatusForTopup")));
            btnAddMoney.SetValue(Button.TextProperty, PurposeAccountResources.EmptyHistoryAddMoney);
            btnAddMoney.SetBinding(Button.CommandProperty, new Binding("GoalTopupCommand"));
            btnAddMoney.Style = (Style)GetStaticResource("SmileCare14ButtonLink");
            stkEmptyTransaction.Children.Add(btnAddMoney);
            stkMain.Children.Add(stkEmptyTransaction);

            var ucAdditionalTransactions = new PurposeAccountTransactionList();
            ucAdditionalTransactions.SetBinding(global::LorvoVio.Presentation.ListTransactionDetails.ListTransactionDetails.ItemsSourceProperty, new Binding("GoalTransactions"));
            ucAdditionalTransactions.Margin = new Thickness(0, 0, 0, 32d);
            stkMain.Children.Add(ucAdditionalTransactions);

            var scrl = new ScrollView { Content = stkMain };
            Content = scrl;
        }

        /// <summary>
        /// Looks up a key in this page's own resource dictionary first, then in the application's
        /// (TryGetValue also searches the colours and strings its styles merge); an
        /// application-level key that is missing throws rather than returning null.
        /// </summary>
        private object GetStaticResource(string key)
        {
            // && binds tighter than ||, so the application lookup runs whenever page Resources is
            // null or lacks the key.
            if (Resources != null && Resources.TryGetValue(key, out var value) || Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
