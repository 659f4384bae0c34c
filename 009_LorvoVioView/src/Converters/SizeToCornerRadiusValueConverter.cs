using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Converters
{
    /// <summary>
    /// The corner radius that rounds a square of the size into a circle: half the size.
    /// </summary>
    public class SizeToCornerRadiusValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new CornerRadius(System.Convert.ToDouble(value, CultureInfo.InvariantCulture) / 2);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
