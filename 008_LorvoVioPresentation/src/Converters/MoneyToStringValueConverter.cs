using System;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    /// <summary>
    /// Shows money as its currency code and amount, e.g. "KES 1,234.50", in the current culture's
    /// format. Null gives an empty string; any other value shows as its own text.
    /// </summary>
    public class MoneyToStringValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is Money money)
            {
                return $"{money.Code} {CultureAwareFormatter.FormatCurrencyWithoutSymbol(money)}";
            }

            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
