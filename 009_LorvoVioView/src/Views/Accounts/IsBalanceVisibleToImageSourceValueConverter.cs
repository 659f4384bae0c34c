using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    /// <summary>
    /// The balance toggle's icon: "hide" while the balances show, "show" while they are hidden.
    /// </summary>
    public class IsBalanceVisibleToImageSourceValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ImageSource.FromFile(value is bool visible && !visible ? "show" : "hide");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
