/*
 * Converts model values into the strings that gateway requests carry: money as plain two-decimal
 * text, dates in fixed numeric formats, and enum choices as short gateway codes. Each method is a
 * pure function with no shared state. The enum mappings differ on values without a case: the
 * account holder identification throws, the limit identifier returns an empty string, and the
 * others return null. Callers building requests therefore see different results for an unmapped
 * value depending on which mapping they use.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using LorvoVio.Model.Customisation;
using Newtonsoft.Json;
using System;

namespace LorvoVio.Model.Internals
{
    /// <summary>
    /// Converts from model types to state gateway types.
    /// </summary>
    public static class GatewayDataConversionsFromModel
    {
        /// <summary>
        /// The custom format gives two decimals, a dot separator and no grouping, so an amount of
        /// 1234.5 becomes 1234.50 regardless of the device culture; the currency code is not
        /// included.
        /// </summary>
        public static string FromMoney(this Money amount)
        {
            var numberFormat = new System.Globalization.NumberFormatInfo()
            {
                NumberDecimalDigits = 2,
                NumberDecimalSeparator = ".",
                NumberGroupSeparator = ""
            };

            return amount.Amount.ToString("N2", numberFormat);
        }

        /// <summary>
        /// Like the other methods here, this one formats independently of the current culture, so the
        /// "/" in the format stays "/" and the Gregorian calendar is used.
        /// </summary>
        public static string ToDateTimeWithFormat(DateTime dateTime, string format = "dd/MM/yyyy")
        {
            return dateTime.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The date is built from its numeric parts as a zero-padded year-month-day string, so
        /// culture and calendar settings have no effect and the time of day is dropped.
        /// </summary>
        public static string ToDateString(DateTime date)
        {
            return string.Format("{0:0000}-{1:00}-{2:00}", date.Year, date.Month, date.Day);
        }

        /// <summary>
        /// Reads a four-character month-then-year text and returns the last day of that month; the
        /// two year digits are taken as 2000 to 2099.
        /// </summary>
        public static string ToDateString(string mmyy)
        {
            // Non-digit text throws FormatException, text shorter than four characters throws from
            // Substring, and a month outside 1 to 12 throws ArgumentOutOfRangeException once it is
            // used.
            var month = Int32.Parse(mmyy.Substring(0, 2));
            var year = 2000 + Int32.Parse(mmyy.Substring(2, 2));

            // DaysInMonth accounts for leap years, so month 02 picks day 29 in a leap year and day
            // 28 otherwise.
            return ToDateString(new DateTime(year, month, DateTime.DaysInMonth(year, month)));
        }

        public static string FromAccountHolderIdentification(AccountHolderIdentificationType accountHolderIdentification)
        {
            string userType = null;

            switch (accountHolderIdentification)
            {
                // Identity numbers and national ID cards share the code I.
                case AccountHolderIdentificationType.IdentityNumber:
                case AccountHolderIdentificationType.NationalIdCard:
                    userType = "I";
                    break;

                case AccountHolderIdentificationType.PassportNumber:
                    userType = "P";
                    break;

                case AccountHolderIdentificationType.MerchantIdentity:
                    userType = "M";
                    break;

                case AccountHolderIdentificationType.CompanyRegistrationNumber:
                    userType = "D";
                    break;

                case AccountHolderIdentificationType.BeneficiaryNumber:
                    userType = "B";
                    break;

                case AccountHolderIdentificationType.RefugeeNumber:
                    userType = "Z";
                    break;

                case AccountHolderIdentificationType.MozambiqueVoter:
                    userType = "V";
                    break;
            }

            // Any identification type without a case reaches here, and the exception message names
            // that value.
            if (userType == null)
            {
                throw new Exception($"No conversion from {nameof(AccountHolderIdentificationType)} {accountHolderIdentification} to string in LorvoVio.Model.Internals.ToAccountHolderIdentification. Please add the conversion for {accountHolderIdentification}.");
            }

            return userType;
        }

        public static string FromAccountNumberCategory(this AccountNumberCategory category)
        {
            string gatewayCategory = null;

            switch (category)
            {
                case AccountNumberCategory.IBAN:
                    gatewayCategory = "IBAN";
                    break;
                // Unknown, NIB and Issuer all go out as a plain account number; any other category
                // returns null.
                case AccountNumberCategory.Unknown:
                case AccountNumberCategory.NIB:
                case AccountNumberCategory.Issuer:
                    gatewayCategory = "ACCOUNT_NUMBER";
                    break;
            }

            return gatewayCategory;
        }

        /// <summary>
        /// The NonObsato ATM limit sends "DC_LIMIT_ATM_NONABSA". These strings must stay in step
        /// with the reverse mapping in GatewayDataConversionsToModel. An unmapped value returns an
        /// empty string.
        /// </summary>
        public static string FromTransactionLimitIdentifier(TransactionLimitIdentifier identifier)
        {
            // The reverse mapping uppercases before matching, so these exact strings read back to
            // the same identifiers.
            switch (identifier)
            {
                case TransactionLimitIdentifier.DcLimitSwipe:
                    return "DC_LIMIT_SWIPE";
                case TransactionLimitIdentifier.DcLimitATMObsato:
                    return "DC_LIMIT_ATM_OBSATO";
                case TransactionLimitIdentifier.DcLimitATMNonObsato:
                    return "DC_LIMIT_ATM_NONABSA";
                case TransactionLimitIdentifier.DcLimitTapDaily:
                    return "DC_LIMIT_TAP_DAILY";
                case TransactionLimitIdentifier.DcLimitTapTransaction:
                    return "DC_LIMIT_TAP_TXN";
                case TransactionLimitIdentifier.DcLimitTapDailyCount:
                    return "DC_LIMIT_TAP_DAILY_COUNT";
                case TransactionLimitIdentifier.LimitDaily:
                    return "LIMIT_DAILY";
                case TransactionLimitIdentifier.LimitMaximumTransaction:
                    return "LIMIT_MAX_TXN";
            }

            return string.Empty;
        }

        public static string FromCreditCardPaymentOption(CreditCardApplication.CreditCardPaymentOption paymentOption)
        {
            string gatewayPaymentOption = null;

            // Each option is sent as a numeric code; an option without a case returns null.
            switch (paymentOption)
            {
                case CreditCardApplication.CreditCardPaymentOption.FixedAmount:
                    gatewayPaymentOption = "1";
                    break;
                case CreditCardApplication.CreditCardPaymentOption.Percentage:
                    gatewayPaymentOption = "2";
                    break;
                case CreditCardApplication.CreditCardPaymentOption.OutstandingBalance:
                    gatewayPaymentOption = "3";
                    break;
            }

            return gatewayPaymentOption;
        }

        public static string FromDeliveryFilterType(CreditCardApplication.DeliveryFilterType deliveryFilterType)
        {
            string gatewayDeliveryFilterType = null;

            // Courier delivery is sent as D and branch collection as B; any other value returns
            // null.
            switch (deliveryFilterType)
            {
                case CreditCardApplication.DeliveryFilterType.DeliverByCourier:
                    gatewayDeliveryFilterType = "D";
                    break;
                case CreditCardApplication.DeliveryFilterType.CollectFromBranch:
                    gatewayDeliveryFilterType = "B";
                    break;
            }

            return gatewayDeliveryFilterType;
        }
    }
}
