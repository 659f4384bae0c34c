using LorvoVio.Presentation.Attributes;
using LorvoVio.ViewModel.ViewModels.Accounts;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    [PresentationFeature(true)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, Icon = "tab_accounts", WrapInNavigationPage = false, NoHistory = true)]
    [PresentationStyle("PrimaryNavigationBarNoBackButton")]
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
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
            // The "IsBalanceVisibleToImageSource" resource must exist and be an IValueConverter,
            // or the cast fails when the header is built.
            imageHideView.SetBinding(Image.SourceProperty, new Binding("ViewModel.AccountsBalancesVisible", converter: (IValueConverter)Xamarin.Forms.Application.Current.Resources["IsBalanceVisibleToImageSource"]));
            gridHideView.Children.Add(imageHideView);
            grid.Children.Add(gridHideView);

            return grid;
        }
    }

}
