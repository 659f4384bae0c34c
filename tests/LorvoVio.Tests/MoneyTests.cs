/*
 * Checks money formatting under set cultures: CultureAwareFormatter's currency text, Money's
 * formatted amount without a symbol, and the input formatters that clean up what a user types.
 * Every culture-dependent call runs inside InCulture, so each test sees a known culture.
 */
using System;
using System.Globalization;
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using Xunit;

namespace LorvoVio.Tests
{
    /// <summary>The money rules of 001: formatting by culture and currency, and typed amounts.</summary>
    public class MoneyTests
    {
        /// <summary>
        /// Sets the culture only for the action and restores the saved one in finally, even when
        /// the action throws, as in the negative-count test, so later tests see the culture
        /// unchanged.
        /// </summary>
        static T InCulture<T>(string culture, Func<T> action)
        {
            var saved = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            try { return action(); }
            finally { CultureInfo.CurrentCulture = saved; }
        }

        [Theory]
        [InlineData("en-US", CurrencyCode.USD, 1234.5, "$1,234.50")]
        [InlineData("en-US", CurrencyCode.GHS, -7, "-GH₵7.00")]
        [InlineData("en-US", CurrencyCode.ZAR, 3, "ZAR3.00")]
        [InlineData("en-US", CurrencyCode.Unknown, 3, "3.00")]
        [InlineData("de-DE", CurrencyCode.EUR, 1234.5, "1.234,50 €")]
        public void FormatsAmountWithTheCurrencySymbolOfTheCode(string culture, CurrencyCode code, double amount, string expected)
        {
            // The rows show the symbol coming from the code, not the culture: GH₵ after the minus
            // sign, ZAR with no local symbol, and no symbol for Unknown. Under de-DE the € goes
            // last, with a dot for grouping and a comma for decimals.
            Assert.Equal(expected, InCulture(culture, () => CultureAwareFormatter.FormatCurrency(code, (decimal)amount)));
        }

        [Fact]
        public void MoneyKeepsTheAmountFormattedWithoutSymbolAndTrailingCodeFormsPutTheSymbolLast()
        {
            var money = InCulture("en-US", () => new Money(CurrencyCode.KES, 1000m));
            Assert.Equal("1,000.00", money.FormattedAmount);
            Assert.Equal("1,000.00Ksh", InCulture("en-US", () => CultureAwareFormatter.FormatWithTrailingCurrencyCode(money)));
            // The trailing form puts the symbol after the amount; passing 0 drops the decimal
            // places, so 1000 becomes "1,000Ksh".
            Assert.Equal("1,000Ksh", InCulture("en-US", () => CultureAwareFormatter.FormatWithTrailingCurrencyCode(money, 0)));
            // A null Money gives an empty string, which needs no particular culture.
            Assert.Equal(string.Empty, CultureAwareFormatter.FormatCurrency(null));
        }

        [Theory]
        [InlineData("en-US", "12.34", false, "12.34")]
        [InlineData("en-US", "1,234.5", false, "1.2345")]
        [InlineData("en-US", "12.34", true, "1234")]
        [InlineData("de-DE", "12.34", false, "12,34")]
        [InlineData("en-US", "a1b2", false, "12")]
        [InlineData("en-US", "", false, null)]
        [InlineData("en-US", null, false, null)]
        public void MoneyInputKeepsDigitsAndOneDecimalSeparatorOfTheCulture(string culture, string typed, bool excludeDecimalPoint, string expected)
        {
            // The rows show that letters are dropped ("a1b2" gives "12") and that
            // excludeDecimalPoint removes the point ("12.34" gives "1234"). Under de-DE the point
            // becomes a comma, and en-US "1,234.5" comes out as "1.2345". An empty or null input
            // gives null.
            Assert.Equal(expected, InCulture(culture, () => MoneyInputFormatter.Format(typed, excludeDecimalPoint)));
        }

        [Fact]
        public void DecimalDigitsFormatterCutsExtraDigitsAndRefusesANegativeCount()
        {
            // A count of 2 keeps two digits after the point, so "1.2345" gives "1.23".
            Assert.Equal("1.23", InCulture("en-US", () => new FormatterDecimalDigits(2).Format("1.2345")));
            // Both the constructor and Format run inside the lambda, so an ArgumentException from
            // either one passes.
            Assert.Throws<ArgumentException>(() => InCulture("en-US", () => new FormatterDecimalDigits(-1).Format("1.5")));
        }
    }
}
