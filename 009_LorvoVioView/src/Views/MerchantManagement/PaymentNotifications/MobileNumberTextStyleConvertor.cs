/*
 * Returns a label style from the application's resources based only on the bound value's type: any
 * bool gets the dark style, anything else gets the grey one.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Views.MerchantManagement.PaymentNotifications
{
    public class MobileNumberTextStyleConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the type is tested, so a false bool also takes the dark style; null falls
            // through to grey.
            if (!(value is bool isPrepopulated))
            {
                return UseCorrectStyling("FordGrey18Label");
            }

            return UseCorrectStyling("TextDarkestBGDark18Label");

            object UseCorrectStyling(string style)
            {
                var resource = Application.Current.Resources[style];
                return resource;
            }
        }

        /// <summary>
        /// Conversion is one-way; binding back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotImplementedException();
    }
}
