using System;
using System.Globalization;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;

namespace LorvoVio.View.Converters
{
    /// <summary>
    /// Shows money's amount alone, e.g. "85,000.00", for pages that show its currency code
    /// beside it; anything else gives an empty string.
    /// </summary>
    public class MoneyToCurrencyWithoutSymbolValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return CultureAwareFormatter.FormatCurrencyWithoutSymbol(value as Money);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
