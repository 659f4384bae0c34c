/*
 * Xamarin.Forms value converters for the account views that turn view-model state into visibility
 * flags and colours. One reports whether the filter-tag collection has entries, one picks a credit
 * or debit colour from application resources, and three map the amount and date-range filter enums
 * to whether a related input shows. Every ConvertBack throws NotImplementedException, so these
 * bindings must stay one-way.
 */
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
    public class FilterTagsToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // A null value, or one that is not an MvxObservableCollection<string>, falls through
            // to false, so an unset binding hides the element.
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

            var list = value as ListItemCASA;
            if (list != null)
            {
                if (list.IsCredit)
                {
                    // Credit rows take the TransactionInAmount resource and debit rows take
                    // TransactionOutAmount, so colour changes belong in the resource dictionary,
                    // not here.
                    Application.Current.Resources.TryGetValue("TransactionInAmount", out var color);
                    return (Color)color;
                }
                else
                {
                    Application.Current.Resources.TryGetValue("TransactionOutAmount", out var color);
                    return (Color)color;
                }
            }

            // Gray is returned when the value is not a ListItemCASA, including null.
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
            // The unboxing cast means value must be an AmountFilterType, and null throws. The
            // minimum input shows for AmountFrom and AmountFromTo, so AmountTo gives false.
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
            // This mirrors the minimum converter, so AmountFromTo makes both the minimum and
            // maximum inputs visible.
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
            // Only DateRange returns true, and every other DateRangeFilterType hides the range
            // inputs.
            var dateRangeFilter = (DateRangeFilterType)value;
            return dateRangeFilter == DateRangeFilterType.DateRange;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
