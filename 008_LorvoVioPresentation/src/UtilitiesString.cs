using System.Globalization;
using Obsato.DotNetStandard.DataTypes;

namespace LorvoVio.Presentation
{
    public static class UtilitiesString
    {
        /// <summary>
        /// The rate as "1 USD = 18.2534 ZAR": one unit of the first currency in the rate's
        /// currency, with every digit of the rate. A null rate gives an empty string.
        /// </summary>
        public static string FormatForexRateLabel(CurrencyCode currencyCode, Money rate)
        {
            if (rate == null)
            {
                return string.Empty;
            }

            return $"1 {currencyCode} = {rate.Amount.ToString(CultureInfo.CurrentCulture)} {rate.Code}";
        }

        /// <summary>
        /// Adds the separator after the text with a space between, e.g. "Cellphone number -". A null
        /// or empty text is returned as it is.
        /// </summary>
        public static string AppendSeparator(string text, char separator)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            return $"{text} {separator}";
        }
    }
}
