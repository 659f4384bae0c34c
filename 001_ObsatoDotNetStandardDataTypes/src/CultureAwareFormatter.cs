/*
 * Formats money, whole numbers and dates with the current culture. Every currency overload goes
 * through FormatCurrencyHelper, which copies the culture's number format, sets the symbol from
 * CurrencySymbols and optional patterns or digit counts, then applies "C". Null Money and null
 * numbers all give an empty string rather than throwing.
 */
using System;
using System.Globalization;

namespace Obsato.DotNetStandard.DataTypes
{
    /// <summary>
    /// With currency formatting an issue was found around the "decimalDigits" culture-dependent property:
    /// CAD has a "Decimal Digits" property of 2
    /// JPY has a "Decimal Digits" property of 0
    /// The number of decimal digits can therefore be overridden when formatting with a trailing currency code.
    /// </summary>
    public static class CultureAwareFormatter
    {
        public static string FormatCurrency(CurrencyCode currencyCode, decimal value)
        {
            return FormatCurrencyHelper(currencyCode, value, true);
        }

        /// <summary>
        /// A null Money returns an empty string, and so do the other Money overloads.
        /// </summary>
        public static string FormatCurrency(Money money)
        {
            if (money == null)
                return string.Empty;

            return FormatCurrencyHelper(money.Code, money.Amount, true);
        }

        public static string FormatCurrencyWithoutSymbol(CurrencyCode currencyCode, decimal value)
        {
            return FormatCurrencyHelper(currencyCode, value, false);
        }

        public static string FormatCurrencyWithoutSymbol(Money money)
        {
            if (money == null)
                return string.Empty;

            return FormatCurrencyHelper(money.Code, money.Amount, false);
        }

        /// <summary>
        /// currencyDecimalDigits overrides the culture's digit count only for this call, for
        /// example 0 to show whole units.
        /// </summary>
        public static string FormatWithTrailingCurrencyCode(Money money, int? currencyDecimalDigits = null)
        {
            if (money == null)
                return string.Empty;

            // Positive pattern 1 is "n$" and negative pattern 5 is "-n$", so the symbol follows
            // the number with no space.
            return FormatCurrencyHelper(money.Code, money.Amount, true, 5, 1, currencyDecimalDigits);
        }

        /// <summary>
        /// "D" is the current culture's long date, "t" its short time and "g" its short date plus
        /// short time.
        /// </summary>
        public static string FormatDate(DateTime date) { return date.ToString("D"); }
        public static string FormatTime(DateTime date) { return date.ToString("t"); }
        public static string FormatDateAndTime(DateTime date) { return date.ToString("g"); }
        public static string FormatDateTimeToShortDateString(DateTime date) { return date.ToShortDateString(); }
        /// <summary>
        /// The format string is applied with the current culture's names and separators.
        /// </summary>
        public static string FormatDateTime(DateTime date, string format)
        {
            var dateTimeFormatInfo = DateTimeFormatInfo.GetInstance(CultureInfo.CurrentCulture);
            return date.ToString(format, dateTimeFormatInfo);
        }

        public static string FormatNumberLocalisedNoDecimals(double? value)
        {
            if (!value.HasValue)
                return string.Empty;

            // "N0" rounds to a whole number with group separators, so 1234.7 becomes "1,235" in an
            // English culture.
            return value.Value.ToString("N0", CultureInfo.CurrentCulture);
        }

        public static string FormatNumberLocalisedNoDecimals(decimal? value)
        {
            if (!value.HasValue)
                return string.Empty;

            return value.Value.ToString("N0", CultureInfo.CurrentCulture);
        }

        // Patterns for 'currencyPositivePattern':
        //  $n
        //  n$
        //  $ n
        //  n $
        // Patterns for 'currencyNegativePattern':
        //  ($n)
        //  -$n
        //  $-n
        //  $n-
        //  (n$)
        //  -n$
        //  n-$
        //  n$-
        //  -n $
        //  -$ n
        //  n $-
        //  $ n-
        //  $ -n
        //  n- $
        //  ($ n)
        //  (n $)
        private static string FormatCurrencyHelper(
            CurrencyCode currencyCode,
            decimal value,
            bool includeCurrencySymbol,
            int currencyNegativePattern = 1, 
            int? currencyPositivePattern = null,
            int? currencyDecimalDigits = null)
        {
            // Cloning gives a writable copy, so the overrides below don't touch the culture's own
            // format info.
            NumberFormatInfo nfi = NumberFormatInfo.CurrentInfo.Clone() as NumberFormatInfo;
            string symbol = CurrencySymbols.GetFromCode(currencyCode);
            if (symbol == null)
            {
                symbol = currencyCode.ToString();
            }
            // With no symbol, a spaced pattern such as "n $" leaves a trailing space, which the
            // Trim at the end removes.
            nfi.CurrencySymbol = includeCurrencySymbol ? symbol : "";
            if (currencyPositivePattern != null)
                nfi.CurrencyPositivePattern = currencyPositivePattern.Value;
            if (currencyDecimalDigits != null)
                nfi.CurrencyDecimalDigits = currencyDecimalDigits.Value;
            // Negative pattern 1 is "-$n", so -5 USD shows as "-$5.00" in a two-digit culture
            // instead of in parentheses.
            nfi.CurrencyNegativePattern = currencyNegativePattern;
            return value.ToString("C", nfi).Trim();
        }
    }
}
