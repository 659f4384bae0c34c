/*
 * Converts raw gateway strings into model values: dates, money with its credit marker, currency
 * codes, portfolio types and roles, card statuses, limit identifiers and exchange rates. Parsing
 * uses fixed formats rather than the device culture. Methods that take a property name log a
 * gateway data error through StateModel.Logger under that name when the text cannot be read. They
 * then return a null or default result instead of throwing, so callers must check results. The
 * status and type mappings fall back to None or null without logging.
 */
using System;
using System.Globalization;
using System.Linq;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.RequestResponseDto;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.RestOfAfrica.GatewayClient.Transaction;

namespace LorvoVio.Model.Internals
{
    internal static class GatewayDataConversionsToModel
    {
        /// <summary>
        /// Format used to convert decimal amounts from gateway string format.
        /// </summary>
        private static NumberFormatInfo _numberFormatForGatewayFinancialValue = new NumberFormatInfo
        {
            CurrencyDecimalDigits = 2,
            CurrencyDecimalSeparator = "."
        };

        /// <summary>
        /// Parsing is exact with the invariant culture, so the "/" and ":" in the format resolve to
        /// that culture's separators. On failure the default is returned after logging.
        /// </summary>
        public static DateTime? DateTime(string propertyName, string gatewayPropertyValue, DateTime? defaultValue = null, string format = "dd/MM/yyyy HH:mm:ss")
        {
            System.DateTime parsedDateTime;

            if (System.DateTime.TryParseExact(gatewayPropertyValue, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDateTime))
            {
                return parsedDateTime;
            }

            // The raw value is logged, with null and empty shown as placeholders, and then the
            // caller's default is returned, which is null unless one is supplied.
            StateModel.Logger.LogGatewayDataError(propertyName, false, $"The date and time value '{ConvertGatewayStringToLoggedString(gatewayPropertyValue)}' is not formatted as {format}");

            return defaultValue;
        }

        /// <summary>
        /// Returns null, after logging, when the instance is null, the amount is empty or not
        /// numeric, or the currency code is not recognised.
        /// </summary>
        public static Money Money(string propertyName, GatewayMoney money)
        {
            if (money == null)
            {
                StateModel.Logger.LogGatewayDataError(propertyName, false, $"The {nameof(GatewayMoney)} instance is null");
            }
            else
            {
                var isCredit = false;
                var amountText = money.Amt;

                if (!string.IsNullOrEmpty(amountText))
                {
                    // A trailing (Cr), matched case-sensitively, marks a credit: it is stripped
                    // before parsing and the value is negated, so 1,250.00(Cr) becomes -1250.00.
                    if (amountText.EndsWith("(Cr)", StringComparison.Ordinal))
                    {
                        amountText = amountText.Substring(0, amountText.Length - 4);
                        isCredit = true;
                    }

                    decimal amountValue;

                    // The parse format fixes two decimals and a dot separator;
                    // NumberStyles.Currency also accepts thousands separators, surrounding
                    // whitespace, a sign and parentheses.
                    if (decimal.TryParse(amountText, NumberStyles.Currency, _numberFormatForGatewayFinancialValue, out amountValue))
                    {
                        // The currency is only read once the amount has parsed.
                        var currencyCode = CurrencyCode(propertyName, money.Curr);

                        if (isCredit)
                        {
                            amountValue = decimal.MinusOne * amountValue;
                        }

                        // An unrecognised currency comes back as the enum default and makes the
                        // whole result null, even for a valid amount.
                        if (currencyCode != default(Obsato.DotNetStandard.DataTypes.CurrencyCode))
                        {
                            return new Money(currencyCode, amountValue);
                        }
                    }
                    else
                    {
                        StateModel.Logger.LogGatewayDataError(propertyName, false, $"The currency amount '{ConvertGatewayStringToLoggedString(money.Amt)}' is not a value System.Double value");
                    }
                }
                else
                {
                    StateModel.Logger.LogGatewayDataError(propertyName, false, $"The currency amount '{ConvertGatewayStringToLoggedString(money.Amt)}' is not a value System.Double value");
                }
            }

            return null;
        }

        public static CurrencyCode CurrencyCode(string propertyName, string value)
        {
            CurrencyCode currencyCode;

            // Matching is case-sensitive on member names, and a numeric string also parses, even
            // to a number the enum does not name.
            if (Enum.TryParse(value, out currencyCode))
            {
                return currencyCode;
            }

            StateModel.Logger.LogGatewayDataError(propertyName, false, $"The currency code '{ConvertGatewayStringToLoggedString(value)}' is not listed in the {nameof(LorvoVio.Model.Internals.GatewayDataConversionsToModel.CurrencyCode)} enum");

            // Callers treat this default as the signal that the code was not recognised.
            return default( CurrencyCode);
        }

        public static AccountPortfolioType AccountPortfolioType(string userType)
        {
            // Matching is exact and case-sensitive; null or any other code gives None.
            switch (userType)
            {
                case "R":
                    return LorvoVio.Model.AccountPortfolioType.Retail;
                case "B":
                    return LorvoVio.Model.AccountPortfolioType.Business;
                case "M":
                    return LorvoVio.Model.AccountPortfolioType.Merchant;
                default:
                    return LorvoVio.Model.AccountPortfolioType.None;
            }
        }

        public static AccountPortfolioUserRole? AccountPortfolioUserRole(string userType)
        {
            // Unlike the portfolio type, an unknown role gives null rather than a None value.
            switch (userType)
            {
                case "AUS":
                    return LorvoVio.Model.AccountPortfolioUserRole.Authorising;
                case "MAN":
                    return LorvoVio.Model.AccountPortfolioUserRole.Mandated;
                case "MER":
                    return LorvoVio.Model.AccountPortfolioUserRole.Merchant;
                default:
                    return null;
            }
        }

        public static TransactionLimitIdentifier TransactionLimitIdentifier(string status)
        {
            // The gateway code is uppercased first, so matching ignores case; the codes mirror
            // FromTransactionLimitIdentifier, anything else gives None, and status must not be
            // null.
            switch (status.ToUpper())
            {
                case "DC_LIMIT_SWIPE":
                    return LorvoVio.Model.TransactionLimitIdentifier.DcLimitSwipe;
                case "DC_LIMIT_ATM_OBSATO":
                    return LorvoVio.Model.TransactionLimitIdentifier.DcLimitATMObsato;
                case "DC_LIMIT_ATM_NONABSA":
                    return LorvoVio.Model.TransactionLimitIdentifier.DcLimitATMNonObsato;
                case "DC_LIMIT_TAP_DAILY":
                    return LorvoVio.Model.TransactionLimitIdentifier.DcLimitTapDaily;
                case "DC_LIMIT_TAP_TXN":
                    return LorvoVio.Model.TransactionLimitIdentifier.DcLimitTapTransaction;
                case "DC_LIMIT_TAP_DAILY_COUNT":
                    return LorvoVio.Model.TransactionLimitIdentifier.DcLimitTapDailyCount;
                case "LIMIT_DAILY":
                    return LorvoVio.Model.TransactionLimitIdentifier.LimitDaily;
                case "LIMIT_MAX_TXN":
                    return LorvoVio.Model.TransactionLimitIdentifier.LimitMaximumTransaction;
                default:
                    return LorvoVio.Model.TransactionLimitIdentifier.None;
            }
        }

        public static BankCardStatus DebitCardStatus(string status)
        {
            // Matching ignores case; status must not be null here, while CreditCardStatus also
            // accepts null and returns None.
            switch (status.ToLower())
            {
                case "active":
                    return BankCardStatus.Active;
                case "inactive":
                    return BankCardStatus.Inactive;
                case "cancelled":
                    return BankCardStatus.Cancelled;
                default:
                    return BankCardStatus.None;
            }
        }

        public static BankCardStatus CreditCardStatus(string status)
        {
            // The null-conditional call sends a null status to the default branch, giving None.
            switch (status?.ToLower())
            {
                case "active":
                    return BankCardStatus.Active;
                case "inactive":
                    return BankCardStatus.Inactive;
                case "cancelled":
                    return BankCardStatus.Cancelled;
                default:
                    return BankCardStatus.None;
            }
        }

        public static Money ConvertFxRateToMoney(string fxRate, Money eqAmount)
        {
            // The rate takes the currency of the equivalent amount; without one there is no
            // currency, so the result is null.
            if (eqAmount != null)
            {
                return ConvertFxRateToMoney(fxRate, eqAmount.Code);
            }

            return null;
        }

        /// <summary>
        /// Parses with the invariant culture. The returned Money carries the rate value in the given
        /// currency.
        /// </summary>
        public static Money ConvertFxRateToMoney(string fxRate, CurrencyCode currencyCode)
        {
            // NumberStyles.Number allows a sign, thousands separators and a decimal point but no
            // exponent; 18.5 becomes Money of 18.5, and null or unparsable text gives null.
            if (decimal.TryParse(fxRate, NumberStyles.Number, CultureInfo.InvariantCulture, out var foreignExchangeRate))
            {
                return new Money(currencyCode, foreignExchangeRate);
            }

            return null;
        }

        /// <summary>
        /// Parses with the invariant culture. It returns null when the text does not parse.
        /// </summary>
        public static double? ConvertStringToDouble(string value)
        {
            // Float allows an exponent and AllowThousands allows commas, so 1,234.5e2 becomes
            // 123450.
            if (double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Converts the provided gateway string to the string format that is used when logging errors, and the errors are displayed at development time
        /// </summary>
        private static string ConvertGatewayStringToLoggedString(string value)
        {
            // Null and empty are spelled out so they are visible in a log line instead of
            // vanishing.
            if (value == null)
            {
                return "(null)";
            }
            else if (value == string.Empty)
            {
                return "(empty)";
            }
            else
            {
                return value;
            }
        }
    }
}
