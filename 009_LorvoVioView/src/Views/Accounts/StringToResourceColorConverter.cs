using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Views.Accounts
{
    /// <summary>
    /// Turns the key of a colour in the app's resources (ControlStyles) into that colour; an
    /// unknown key gives the default colour.
    /// </summary>
    public class StringToResourceColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string key && Application.Current.Resources.TryGetValue(key, out var color) && color is Color ? color : Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
