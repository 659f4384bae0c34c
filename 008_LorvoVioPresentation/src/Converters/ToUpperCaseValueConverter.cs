/*
 * Upper-cases any bound value's ToString text by the current culture's rules, ignoring the culture
 * argument the binding passes; converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    /// <summary>
    /// Shows the text in capitals. Null gives an empty string.
    /// </summary>
    public class ToUpperCaseValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // On null the ?. skips ToUpper, and ?? then supplies the empty string.
            return value?.ToString().ToUpper(CultureInfo.CurrentCulture) ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
