using LorvoVio.ViewModel.ViewModels.Accounts;
using LorvoVio.ViewModel.ViewModels.Accounts.CASASummary;
using MvvmCross.Forms.Views;
using MvvmCross.ViewModels;
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    public partial class AccountsPage : MvxContentPage<AccountsViewModel>
    {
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

    public class FilterTagsToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Any other value, null included, hides the tags. An empty collection also gives
            // false, because of Any().
            var collection = value as MvxObservableCollection<string>;
            if (collection != null)
                return collection.Any();

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class ListItemCASAIsCreditToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // Only a ListItemCASA chooses between the credit and debit colours. Any other value,
            // null included, falls back to gray.
            var list = value as ListItemCASA;
            if (list != null)
            {
                if (list.IsCredit)
                {
                    // The key must be in the application resources. If it is missing, color is
                    // null and the unboxing cast throws.
                    Application.Current.Resources.TryGetValue("TransactionInAmount", out var color);
                    return (Color)color;
                }
                else
                {
                    Application.Current.Resources.TryGetValue("TransactionOutAmount", out var color);
                    return (Color)color;
                }
            }

            return Xamarin.Forms.Color.Gray;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class SelectedMinAmountFilterToVisibleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is an unboxing cast, so a null or a value of another type throws here. The
            // minimum field is shown for AmountFrom and AmountFromTo.
            var amountFilter = (AmountFilterType) value;
            return amountFilter == AmountFilterType.AmountFrom ||
                   amountFilter == AmountFilterType.AmountFromTo;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class SelectedMaxAmountFilterToVisibleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The maximum field is shown for AmountTo and AmountFromTo. Together with the minimum
            // converter, both fields appear only for AmountFromTo.
            var amountFilter = (AmountFilterType)value;
            return amountFilter == AmountFilterType.AmountTo ||
                   amountFilter == AmountFilterType.AmountFromTo;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class SelectedDateRangeFilterToVisibleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only DateRange shows the date fields. A null or a value of another type throws
            // during the unboxing cast.
            var dateRangeFilter = (DateRangeFilterType)value;
            return dateRangeFilter == DateRangeFilterType.DateRange;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
