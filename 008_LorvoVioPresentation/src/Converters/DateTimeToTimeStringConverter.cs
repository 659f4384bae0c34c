/*
 * Formats a DateTime binding value as culture-aware time-of-day text through
 * CultureAwareFormatter. It is for one-way bindings.
 */
using Obsato.DotNetStandard.DataTypes;
using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    public class DateTimeToTimeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast to DateTime? gives null for a null value or any non-DateTime value, so
            // those show as an empty string and never throw.
            var dt = value as DateTime?;
            if (dt != null)
            {
                return CultureAwareFormatter.FormatTime(dt.Value);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
