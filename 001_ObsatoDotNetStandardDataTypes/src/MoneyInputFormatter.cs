/*
 * Cleans up typed money input. Digits are kept, the first '.' or ',' becomes the culture's
 * currency decimal separator or is dropped, and every other character is discarded.
 */
using System;
using System.Globalization;
using System.Text;

namespace Obsato.DotNetStandard.DataTypes
{
    public static class MoneyInputFormatter
    {
        public static string Format(string stringValue, bool excludeDecimalPoint)
        {
            if (!String.IsNullOrEmpty(stringValue))
            {
                bool decimalPointIsPresent = false;
                StringBuilder result = new StringBuilder();
                foreach (char currentCharacter in stringValue)
                {
                    if (!decimalPointIsPresent)
                    { // only add a DecimalPoint once
                        // Once the flag is set, later separators skip this check, fail the digit
                        // test and are dropped. "1.234,5" in a '.' culture gives "1.2345".
                        if (currentCharacter == '.' || currentCharacter == ',')
                        {
                            decimalPointIsPresent = true;
                            if (!excludeDecimalPoint)
                            {
                                result.Append(NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator);
                            }
                            continue;
                        }
                    }
                    if (Char.IsDigit(currentCharacter))
                    {
                        result.Append(currentCharacter);
                    }
                }
                return result.ToString();
            }
            // Null or empty input returns null, not an empty string.
            return null;
        }
    }
}
