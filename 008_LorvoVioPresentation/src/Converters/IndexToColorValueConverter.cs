using System;
using System.Linq;
using Xamarin.Forms;

namespace LorvoVio.Presentation.Converters
{
    /// <summary>
    /// This class converts an int value into a Color value. It requires an 
    /// array of colors with at least one color. It works with the index
    /// starting at 0 causes this converter to return the first color
    /// in the array for index = 0, the second color in the array for
    /// index = 1 etc. If the value of index is greater than the number 
    /// of colors it mods that number with the size of the array of
    /// colors and then returns the appropriate color.
    /// </summary>
    public class IndexToColorValueConverter : IValueConverter
    {
        #region IValueConverter implementation

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is int)
            {
                var index = (int)value;

                if (parameter is Color[] colors)
                {
                    try
                    {
                        var count = colors.Count();
                        // A single colour is returned for every index.
                        if (count == 1)
                        {
                            return colors[0];
                        }

                        // Indices wrap around the array. For example, with 3 colours index 4 gives
                        // colours[1]. A negative index gives a negative remainder, and an empty
                        // array gives division by zero; both are caught and return Transparent.
                        var mod = index % count;
                        
                        return colors[mod];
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
