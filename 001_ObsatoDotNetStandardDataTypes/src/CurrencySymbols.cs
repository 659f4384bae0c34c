/*
 * Maps currency codes to their display symbols, and several codes share "$".
 */
using System.Collections.Generic;

namespace Obsato.DotNetStandard.DataTypes
{
    public static class CurrencySymbols
    {
        private static readonly Dictionary<CurrencyCode, string> _currencySymbols = new Dictionary<CurrencyCode, string>() {
            {CurrencyCode.AUD, "$"},
            {CurrencyCode.CAD, "$"},
            {CurrencyCode.EUR, "€"},
            {CurrencyCode.GBP, "£"},
            {CurrencyCode.GHS, "GH₵"},
            {CurrencyCode.KES, "Ksh"},
            {CurrencyCode.MZN, "MT"},
            {CurrencyCode.USD, "$"}
        };

        public static string GetFromCode(CurrencyCode code)
        {
            if (_currencySymbols.TryGetValue(code, out string symbol))
                return symbol;

            // A code missing from the table falls back to its enum name and Unknown to an empty
            // string, so the result is never null.
            return code == CurrencyCode.Unknown ? "" : code.ToString();
        }
    }
}
