/*
 * Picks a bundled image for the two place types that have one; every other value gives null, which
 * leaves the image empty.
 */
using System;
using System.Globalization;
using LorvoVio.ViewModel.ViewModels.BranchLocator;
using Xamarin.Forms;

namespace LorvoVio.View.Views.BranchLocator
{
    /// <summary>
    /// The icon of a branch or an ATM; other places have none.
    /// </summary>
    public class PointOfInterestTypeToIconValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The case labels are constant patterns, so a boxed PointOfInterestType matches them;
            // null and values of other types reach default.
            switch (value)
            {
                case PointOfInterestType.ATM:
                    return ImageSource.FromFile("map_atm");
                case PointOfInterestType.Branch:
                    return ImageSource.FromFile("map_branch");
                // Any new PointOfInterestType member lands here and gets no icon until a case is
                // added for it.
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion runs one way only.
            throw new NotSupportedException();
        }
    }
}
