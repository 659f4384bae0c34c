using System;
using System.Globalization;
using LorvoVio.ViewModel.ViewModels.TransactionAuthorisation;
using Xamarin.Forms;

namespace LorvoVio.View.Views.TransactionAuthorisation
{
    /// <summary>
    /// The success page's image for the decision taken, e.g. "transaction_authorisation_approval";
    /// anything else gives no image.
    /// </summary>
    public class TransactionAuthorisationTypeToSuccessBackgroundImageValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is TransactionAuthorisationType type ? "transaction_authorisation_" + type.ToString().ToLowerInvariant() : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
