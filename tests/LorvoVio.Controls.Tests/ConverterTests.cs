/*
 * Checks the value converters on their own, with no control involved: the three bool converters on
 * true, false, null and empty-string input, and the money converter's currency text for a Money
 * and its empty result for anything else.
 */
using System;
using System.Globalization;
using Obsato.DotNetStandard.DataTypes;
using Obsato.Xamarin.Forms.View.Controls.Converters;
using Obsato.Xamarin.Forms.View.Controls.ValueConverters;
using Xamarin.Forms;
using Xunit;

namespace LorvoVio.Controls.Tests
{
    public class ConverterTests
    {
        [Theory]
        [InlineData(typeof(InverseBoolConverter), true, false)]
        [InlineData(typeof(InverseBoolConverter), false, true)]
        [InlineData(typeof(InverseBoolConverter), null, true)]
        [InlineData(typeof(NullToBoolConverter), null, false)]
        [InlineData(typeof(NullToBoolConverter), "", true)]
        [InlineData(typeof(InverseNullToBoolConverter), null, true)]
        [InlineData(typeof(InverseNullToBoolConverter), "", false)]
        public void BoolConverters_ConvertEdgeValues(Type converterType, object value, bool expected)
        {
            var converter = (IValueConverter)Activator.CreateInstance(converterType);

            Assert.Equal(expected, converter.Convert(value, typeof(bool), null, CultureInfo.InvariantCulture));
        }

        [Theory]
        [InlineData(1234.5, "$1,234.50")]
        [InlineData(-12.345, "-$12.35")]
        public void ValueConverterMoney_ShowsTheAmountWithItsCurrencySymbol(double amount, string expected)
        {
            // Fixed so that the expected group separator and sign placement hold on any machine.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");

            Assert.Equal(expected, new ValueConverterMoney().Convert(new Money(CurrencyCode.USD, (decimal)amount), typeof(string), null, CultureInfo.CurrentCulture));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("12.50")]
        public void ValueConverterMoney_ShowsNothingForWhatIsNotMoney(object value)
        {
            Assert.Equal(string.Empty, new ValueConverterMoney().Convert(value, typeof(string), null, CultureInfo.InvariantCulture));
        }
    }
}
