using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace LorvoVio.View.Converters
{
    /// <summary>
    /// A message's heading from its beneficiary's name and its note, e.g. "Lakeside Hardware Ltd
    /// - Roofing sheets"; an empty value is left out with its dash.
    /// </summary>
    public class TransactionAuthorisationMessageReferenceFormatter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Join(" - ", values.Select(value => value?.ToString()).Where(text => !string.IsNullOrWhiteSpace(text)));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
