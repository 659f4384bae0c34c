using System;
using System.Globalization;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.ValueConverters
{
    /// <summary>
    /// Shows an amount of money with its currency's symbol, in the current culture's format, e.g.
    /// "$1,234.50" for USD 1234.5 under en-US. Anything that is not Money shows as an empty string.
    /// </summary>
    public class ValueConverterMoney : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return CultureAwareFormatter.FormatCurrency(value as Money);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
