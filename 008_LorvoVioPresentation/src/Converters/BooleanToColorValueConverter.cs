using System;
using System.Linq;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    /// <summary>
    /// This class converts a boolean value into a Color value. 
    /// It requires an instance of Color[] with 2 colors to be passed into the converter.
    /// When boolean value is true it returns the first color. When boolean value is false
    /// it return the second colors. Otherwise it returns a transparent color.
    /// </summary>
    public class BooleanToColorValueConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                var isSelected = (bool)value;

                // A parameter that is not a two-colour array falls through to Transparent, as does
                // a non-bool value.
                if (parameter is Color[] colors && colors.Count() == 2)
                {
                    try
                    {
                        return isSelected ? colors[0] : colors[1];
                    }
                    catch
                    {
                        return Color.Transparent;
                    }
                }
            }

            return Color.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
