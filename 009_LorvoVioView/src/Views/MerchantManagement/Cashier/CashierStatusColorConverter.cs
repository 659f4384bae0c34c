/*
 * Maps a cashier status to a color from the shared color resource dictionary, for one-way
 * bindings. Any non-null value gets a color, null throws, and converting back is not supported.
 */
using System;
using System.Globalization;
using LorvoVio.View.Controls.Styles;
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing;
using Xamarin.Forms;

namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    /// <inheritdoc />
    /// <summary>
    /// Converter used to get the correct color for the cashier status 
    /// </summary>
    public class CashierStatusColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var resource = ResourceDictionaryUtilities.GetColorResources();
                // Values that are not a CashierStatus, and numbers cast to the enum that match no
                // defined member, skip the switch and fall through to the default color.
                if (value is CashierStatus cashierStatus && Enum.IsDefined(typeof(CashierStatus), cashierStatus))
                {
                    switch (cashierStatus)
                    {
                        case CashierStatus.ACTIVE:
                            return resource["Calm"];
                        case CashierStatus.INACTIVE:
                            return resource["TextDarkerDarkTheme"];
                        case CashierStatus.BLOCKED:
                            return resource["TextDark"];
                        case CashierStatus.FORCELOGOUT:
                            return resource["TextMid"];
                    }
                }

                // The fallback is the same color as ACTIVE, so an unrecognised status looks like
                // an active one.
                return resource["Calm"];
            }
            throw new Exception("LorvoVio.FeaturePlugin.QRFeatures.View.Views.MerchantAuthorization.CashierProfileStatusColorConverter can only be applied to a CashierProfileStatus");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings work; a two-way binding through this converter throws here.
            throw new NotSupportedException();
        }
    }
}
