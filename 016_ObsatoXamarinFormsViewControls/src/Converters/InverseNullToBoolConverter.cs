using System;
using System.Globalization;
using Xamarin.Forms;

namespace Obsato.Xamarin.Forms.View.Controls.Converters
{
    /// <summary>
    /// True for null; false for any other value, an empty string included.
    /// </summary>
    public class InverseNullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
