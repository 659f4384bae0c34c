using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Views.MerchantManagement
{
    /// <summary>
    /// Styles the terms row of the merchant forms: plain once the terms are accepted, marked
    /// while they are not. Conversion runs one way only.
    /// </summary>
    public class TermsAndConditionValidateToStyleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Application.Current.Resources[value is bool accepted && accepted ? "TransparentLayout" : "PleasureLayout"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
