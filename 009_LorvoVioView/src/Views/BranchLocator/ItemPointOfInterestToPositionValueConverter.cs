/*
 * Builds the map coordinate from the point's Latitude and Longitude, in that order.
 */
using System;
using System.Globalization;
using LorvoVio.ViewModel.ViewModels.BranchLocator;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace LorvoVio.View.Views.BranchLocator
{
    /// <summary>
    /// Where a branch or ATM stands on the map.
    /// </summary>
    public class ItemPointOfInterestToPositionValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not an ItemPointOfInterest, null included, gives default(Position),
            // which is latitude 0 and longitude 0 rather than no position.
            return value is ItemPointOfInterest pointOfInterest ? new Position(pointOfInterest.Latitude, pointOfInterest.Longitude) : default(Position);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion runs one way only.
            throw new NotSupportedException();
        }
    }
}
