/*
 * Reads Item1 as latitude and Item2 as longitude; swapping them would misplace the point.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace LorvoVio.View.Views.BranchLocator
{
    /// <summary>
    /// A (latitude, longitude) pair as a position on the map.
    /// </summary>
    public class TupleToPositionValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only an exact Tuple<double, double> matches, so a ValueTuple or null gives latitude
            // 0, longitude 0.
            return value is Tuple<double, double> position ? new Position(position.Item1, position.Item2) : default(Position);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
