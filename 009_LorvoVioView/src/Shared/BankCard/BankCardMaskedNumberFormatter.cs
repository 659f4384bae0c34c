/*
 * One-way converter that formats a card-number string for display by passing it to
 * UtilitiesBankCard.FormatCardNumber.
 */
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    public class BankCardMaskedNumberFormatter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string formattedString)
            {
                return UtilitiesBankCard.FormatCardNumber(formattedString);
            }

            // Null and non-string values throw rather than falling back, so the binding source
            // must already be a string.
            throw new System.Exception($"LorvoVio.View.Shared.BankCardMaskedNumberFormatter can only be applied to a string");
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
