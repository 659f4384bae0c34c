using System;
using System.Globalization;
using LorvoVio.View.Resources;
using Xamarin.Forms;

namespace LorvoVio.View.Converters
{
    /// <summary>
    /// Shows a transaction's reference as its label ("Transaction ID: …"); no reference gives an
    /// empty label.
    /// </summary>
    public class TransactionIdToLabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var transactionId = value?.ToString();
            return string.IsNullOrWhiteSpace(transactionId) ? string.Empty : string.Format(ViewResources.TransactionIdLabelFormat, transactionId);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
