using System;
using System.Globalization;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Converters
{
    /// <summary>
    /// True becomes false and false becomes true, both ways. A value that is not true (null, or
    /// not a bool) counts as false, so it gives true.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
