using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Views.TransactonPesalink
{
    /// <summary>
    /// True when the bound enum value is the one given as the converter's parameter, so a part of
    /// the page shows for that value alone.
    /// </summary>
    public class EnumToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && value.Equals(parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
