/*
 * Tests a bound value's ToString text for blankness and returns the result as a bool; a number
 * such as 0 gives "0", so false.
 */
using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    public class NullOrWhiteSpaceToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The opposite of InverseNullOrWhiteSpaceToBoolConverter: null, empty or whitespace
            // gives true, anything else false.
            return value == null || string.IsNullOrWhiteSpace(value.ToString());
        }

        /// <summary>
        /// Converts one way only: a two-way binding would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
