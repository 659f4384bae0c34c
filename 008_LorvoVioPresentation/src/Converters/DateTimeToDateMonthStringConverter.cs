/*
 * Formats a DateTime binding value as day-and-month text through CultureAwareFormatter with the "d
 * MMM" pattern. It is for one-way bindings.
 */
using Obsato.DotNetStandard.DataTypes;
using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    public class DateTimeToDateMonthStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast to DateTime? gives null for a null value or any non-DateTime value, so
            // those show as an empty string and never throw.
            var dt = value as DateTime?;
            if (dt != null)
            {
                return CultureAwareFormatter.FormatDateTime(dt.Value, "d MMM");
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
