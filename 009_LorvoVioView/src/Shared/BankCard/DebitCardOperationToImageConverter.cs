/*
 * Builds the image name by lowercasing the DebitCardOperation member's name after a fixed prefix,
 * so renaming a member changes which image file must exist.
 */
using LorvoVio.ViewModel.Shared.ViewModels.DebitCard;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    /// <summary>
    /// Maps a card action to the name of its illustration, such as "debit_card_freeze".
    /// </summary>
    public class DebitCardOperationToImageConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DebitCardOperation operation)
            {
                // ToLowerInvariant keeps the name the same whatever culture the device uses.
                return "debit_card_" + operation.ToString().ToLowerInvariant();
            }

            // Null or any other type throws instead of showing no image.
            throw new System.Exception($"LorvoVio.View.Shared.BankCard.DebitCardOperationToImageConverter can only be applied to a DebitCardOperation");
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion runs one way only.
            throw new System.NotImplementedException();
        }
    }
}
