using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    /// <summary>
    /// Capitalises each word and lowers the rest, so "JOHN o'BRIEN" gives "John O'brien". Null
    /// gives an empty string.
    /// </summary>
    public class ToTitleCaseValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            // Words in capitals count as acronyms to ToTitleCase, so the text is lowered first.
            var textInfo = CultureInfo.CurrentCulture.TextInfo;
            return textInfo.ToTitleCase(textInfo.ToLower(text));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
