/*
 * Checks the Xamarin.Forms value converters by calling Convert directly with fixed inputs, with
 * the current culture set to en-US so that number, date and time text is predictable. Each test
 * pairs a well-formed input with the text, colour or flag it should show, and a null or wrongly
 * typed input with the empty string, opposite flag or Transparent the converter is expected to
 * fall back to.
 */
using System;
using System.Globalization;
using LorvoVio.Presentation.Converters;
using Obsato.DotNetStandard.DataTypes;
using Xamarin.Forms;
using Xunit;

namespace LorvoVio.Presentation.Tests
{
    public class ConverterTests
    {
        public ConverterTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test. It makes
            // "1,234.50", "3/4/2024" and "1:05 PM" hold on any machine. The culture is not
            // restored afterwards.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
        }

        /// <summary>
        /// The target type is always typeof(object) and the culture is the current one, so each
        /// result depends only on the value and the parameter.
        /// </summary>
        private static object Convert(IValueConverter converter, object value, object parameter = null) =>
            converter.Convert(value, typeof(object), parameter, CultureInfo.CurrentCulture);

        [Theory]
        [InlineData(1234.5, "KES 1,234.50")]
        [InlineData(null, "")]
        public void MoneyToString_ShowsCodeAndAmount(double? amount, string expected)
        {
            // InlineData cannot carry a decimal or a Money, so the amount arrives as a double and
            // is cast. Null stays null to check the empty-string case.
            var value = amount == null ? null : new Money(CurrencyCode.KES, (decimal)amount);

            Assert.Equal(expected, Convert(new MoneyToStringValueConverter(), value));
        }

        [Theory]
        [InlineData("JOHN o'BRIEN", "John O'brien")]
        [InlineData(null, "")]
        public void ToTitleCase_CapitalisesEachWordOnly(string value, string expected)
        {
            // "JOHN o'BRIEN" becoming "John O'brien" shows that only the first letter of each
            // space-separated word is raised and the rest lowered, so the letter after the
            // apostrophe stays small.
            Assert.Equal(expected, Convert(new ToTitleCaseValueConverter(), value));
        }

        [Theory]
        [InlineData("ab1", "AB1")]
        [InlineData(null, "")]
        public void ToUpperCase_ShowsCapitals(string value, string expected)
        {
            Assert.Equal(expected, Convert(new ToUpperCaseValueConverter(), value));
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData(" \t", true)]
        [InlineData("x", false)]
        public void NullOrWhiteSpace_AndItsInverse_AreOpposites(object value, bool blank)
        {
            // Both converters get the same value: a null or all-whitespace (space and tab) value
            // counts as blank, and the inverse must give exactly the opposite bool.
            Assert.Equal(blank, Convert(new NullOrWhiteSpaceToBoolConverter(), value));
            Assert.Equal(!blank, Convert(new InverseNullOrWhiteSpaceToBoolConverter(), value));
        }

        [Theory]
        [InlineData(0, "Red")]
        [InlineData(4, "Green")]
        [InlineData(-1, "Transparent")]
        [InlineData("1", "Transparent")]
        public void IndexToColor_WrapsAroundTheColours(object index, string expected)
        {
            // With three colours the index wraps: 4 gives 4 mod 3 = 1, Green. A negative index or
            // the string "1" is not used as an index and gives Transparent.
            var colors = new[] { Color.Red, Color.Green, Color.Blue };

            // The expected colour is carried as a name and turned into the Color field by ColorOf,
            // because InlineData cannot hold a Color.
            Assert.Equal(ColorOf(expected), Convert(new IndexToColorValueConverter(), index, colors));
        }

        [Fact]
        public void IndexToColor_WithNoColours_IsTransparent()
        {
            // An index with no colours to pick from gives Transparent.
            Assert.Equal(Color.Transparent, Convert(new IndexToColorValueConverter(), 2, new Color[0]));
        }

        [Theory]
        [InlineData(true, 2, "Red")]
        [InlineData(false, 2, "Green")]
        [InlineData(true, 3, "Transparent")]
        [InlineData("true", 2, "Transparent")]
        public void BooleanToColor_NeedsABoolAndTwoColours(object value, int colourCount, string expected)
        {
            // The range takes the first colourCount colours: 2 gives Red and Green, so true picks
            // Red and false picks Green. 3 gives all three, which is not accepted and gives
            // Transparent. The string "true" is not a bool, so it also gives Transparent.
            var colors = new[] { Color.Red, Color.Green, Color.Blue }[..colourCount];

            Assert.Equal(ColorOf(expected), Convert(new BooleanToColorValueConverter(), value, colors));
        }

        [Theory]
        [InlineData(typeof(DateTimeToShortDateStringConverter), "3/4/2024")]
        [InlineData(typeof(DateTimeToDateMonthStringConverter), "4 Mar")]
        [InlineData(typeof(DateTimeToTimeStringConverter), "1:05 PM")]
        public void DateConverters_FormatADate_AndShowNothingElse(Type converterType, string expected)
        {
            // All three converter types have parameterless constructors, so one theory creates
            // each by reflection.
            var converter = (IValueConverter)Activator.CreateInstance(converterType);

            // ICU puts a narrow no-break space before AM/PM.
            Assert.Equal(expected, ((string)Convert(converter, new DateTime(2024, 3, 4, 13, 5, 0))).Replace('\u202F', ' '));
            // A string that reads as a date is not parsed: only DateTime values are formatted, and
            // anything else shows as empty.
            Assert.Equal(string.Empty, Convert(converter, "2024-03-04"));
        }

        /// <summary>
        /// Reads the public static Color field with that name, e.g. "Green" gives Color.Green. For
        /// an unknown name GetField returns null, and the call then throws NullReferenceException.
        /// </summary>
        private static Color ColorOf(string name) => (Color)typeof(Color).GetField(name).GetValue(null);
    }
}
