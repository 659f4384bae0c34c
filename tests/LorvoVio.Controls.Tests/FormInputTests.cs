/*
 * Drives the form input controls through their inner FormInputEntry, as typing would, and checks
 * what reaches the bound FormField and what the control shows. Each test builds its control on its
 * own. The constructor installs the test platform and fixes the invariant culture so the decimal
 * point in the currency cases is a dot.
 */
using System.Globalization;
using System.Linq;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Forms.View.Controls;
using Obsato.Xamarin.Forms.View.Controls.Converters;
using Xamarin.Forms;
using LorvoVio.Tests.Shared;
using Xunit;

namespace LorvoVio.Controls.Tests
{
    public class FormInputTests
    {
        public FormInputTests()
        {
            TestPlatform.Install();
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Reads the name of the current state of the element's only visual state group; Single
        /// throws if the control has none or more than one group.
        /// </summary>
        private static string CurrentState(VisualElement element) =>
            VisualStateManager.GetVisualStateGroups(element).Single().CurrentState?.Name;

        /// <summary>
        /// Bound as the pages and InputForm bind it: IsError follows the field's IsValid, inverted.
        /// The field shows an error only once its value has been valid.
        /// </summary>
        [Fact]
        public void FormInputText_ShowsItsErrorStateWhileTheFieldIsInvalid()
        {
            var field = new FormField("Account number", null, "Enter your account number");
            field.AddValidation(new FormFieldValidationCharactersMinimum(4, "At least 4 digits"));
            var input = new FormInputText { BindingContext = field };
            input.SetBinding(FormInputBase.IsErrorProperty, nameof(FormField.IsValid), converter: new InverseBoolConverter());
            input.SetBinding(FormInputBase.PromptProperty, nameof(FormField.Prompt));
            input.SetBinding(FormInputText.ValueProperty, nameof(FormField.Value));
            var entry = input.Children.OfType<FormInputEntry>().Single();
            // A valid value comes first, so the change checked is the one from 1234 to 12.
            entry.Text = "1234";

            // Two characters fall below the minimum of 4, so IsValid turns false and the inverse
            // converter sets IsError.
            entry.Text = "12";

            // While invalid, a label shows the validation message rather than the field's prompt
            // text.
            var prompt = input.Children.OfType<Label>().Single(label => label.Text == "At least 4 digits");
            Assert.True(input.IsError);
            Assert.Equal("Error", CurrentState(input));
            Assert.Equal(Color.FromHex("#D32F2F"), prompt.TextColor);

            // Five digits meet the minimum, so IsError, the visual state and the prompt colour all
            // revert.
            entry.Text = "12345";

            Assert.False(input.IsError);
            Assert.NotEqual("Error", CurrentState(input));
            Assert.NotEqual(Color.FromHex("#D32F2F"), prompt.TextColor);
        }

        [Theory]
        [InlineData("12a3.4567", false, "123.45")]
        [InlineData("12.50", true, "1250")]
        [InlineData("abc", false, null)]
        public void FormInputCurrency_KeepsTheTypedAmountAsItsFormatterFormatsIt(string typed, bool excludeDecimalPoint, string expected)
        {
            var field = new FormField();
            var input = new FormInputCurrency { ExcludeDecimalPoint = excludeDecimalPoint, Formatter = new FormatterDecimalDigits(2), BindingContext = field };
            input.SetBinding(FormInputCurrency.ValueProperty, nameof(FormField.Value), BindingMode.TwoWay);
            var entry = input.Children.OfType<FormInputEntry>().Single();

            entry.Text = typed;

            Assert.Equal(expected, field.Value);
            // Null and empty entry text are treated alike.
            Assert.Equal(expected ?? string.Empty, entry.Text ?? string.Empty);
        }

        [Fact]
        public void FormInputCurrency_ShowsABoundAmountAsItsFormatterFormatsIt()
        {
            // A value set in code is formatted as well: 99.999 is cut to 99.99, both in the entry
            // and back in Value.
            var input = new FormInputCurrency { Formatter = new FormatterDecimalDigits(2), Value = "99.999" };

            Assert.Equal("99.99", input.Children.OfType<FormInputEntry>().Single().Text);
            Assert.Equal("99.99", input.Value);
        }

        [Theory]
        [InlineData(4, false, "123456", "1234", "1,2,3,4")]
        [InlineData(6, false, "12", "12", "1,2,,,,")]
        [InlineData(4, true, "987", "987", "\u2022,\u2022,\u2022,")]
        public void FormInputOTPCharacter_TakesItemCountCharacters(int itemCount, bool isPassword, string typed, string expectedValue, string expectedBoxes)
        {
            var input = new FormInputOTPCharacter { ItemCount = itemCount, IsPassword = isPassword };

            input.Children.OfType<FormInputEntry>().Single().Text = typed;

            Assert.Equal(expectedValue, input.Value);
            // Each box is a Frame holding a Label; joining their texts gives what every box
            // displays.
            Assert.Equal(expectedBoxes, string.Join(",", input.Children.OfType<Frame>().Select(box => ((Label)box.Content).Text)));
        }

        [Fact]
        public void FormInputOTPCharacter_ShowsEachPlaceholderPartInItsEmptyBox()
        {
            // The placeholder is split on '|' into one part per box; a box with a typed character
            // shows that character instead, so the first shows 5.
            var input = new FormInputOTPCharacter { ItemCount = 4, Placeholder = "3|7|12|15", Value = "5" };

            Assert.Equal("5,7,12,15", string.Join(",", input.Children.OfType<Frame>().Select(box => ((Label)box.Content).Text)));
        }
    }
}
