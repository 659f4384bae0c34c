/*
 * Maps a cashier status to the label of the button that changes it. An active status offers
 * deactivate, an inactive one offers activate, and a blocked one offers unblock. Null throws, and
 * converting back is not supported.
 */
using LorvoVio.ViewModel.ViewModels.MerchantManagement.Cashier.Landing;
using System;
using System.Globalization;
using Xamarin.Forms;

namespace LorvoVio.View.Views.MerchantManagement.Cashier
{
    public class CashierUpdateToTextConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // There is no Enum.IsDefined check here, so an undefined numeric status just
                // matches no case and reaches the fallback.
                if (value is CashierStatus cashierStatus)
                {
                    switch (cashierStatus)
                    {
                        case CashierStatus.ACTIVE:
                            return Resources.CashierProfileDeactivateButtonText;
                        case CashierStatus.INACTIVE:
                            return Resources.CashierProfileActivateButtonText;
                        case CashierStatus.BLOCKED:
                            return Resources.CashierProfileUnblockButtonText;
                    }

                }
                // Any other non-null value gets the deactivate label, the same as ACTIVE. This
                // includes FORCELOGOUT and objects that are not a status.
                return Resources.CashierProfileDeactivateButtonText;
            }
            throw new Exception("LorvoVio.FeaturePlugin.QRFeatures.View.Views.MerchantAuthorization.CashierProfileUpdateToTextConverter can only be applied to a CashierProfileStatus");
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
