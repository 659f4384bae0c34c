/*
 * Maps any binding value to true when its text form has a non-whitespace character, and to false
 * otherwise.
 */
using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    public class InverseNullOrWhiteSpaceToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value == null)
            {
                return false;
            }
            // Non-string values go through ToString first, so an int 0 becomes "0" and yields
            // true, while "  " yields false.
            return !string.IsNullOrWhiteSpace(value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
