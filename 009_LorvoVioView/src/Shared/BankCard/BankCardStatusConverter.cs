using LorvoVio.ViewModel.Shared.ViewModels;
using Xamarin.Forms;

namespace LorvoVio.View.Shared.BankCard
{
    /// <summary>
    /// Maps a card status to the BankCard control's visual state of that name (Active, Inactive,
    /// Cancelled); an unknown status leaves the card's look as it is.
    /// </summary>
    public class BankCardStatusConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value is CardStatus status && status != CardStatus.Unknown ? status.ToString() : null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
