using System;
using System.Globalization;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Converters
{
    /// <summary>
    /// True for any value that is not null, an empty string included; false for null.
    /// </summary>
    public class NullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
