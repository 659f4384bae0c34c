/*
 * Entry for money amounts that rewrites its own text on every change passed to HandleTextChanged.
 * When IsEditable is true, typed digits shift into a two-decimal amount; otherwise the text is
 * delegated to MoneyInputFormatter and then to the optional Formatter.
 */
using Obsato.DotNetStandard.DataTypes;
using Obsato.DotNetStandard.ViewModel.Input;
using Obsato.Xamarin.Forms.View.Controls;
using System;
using Xamarin.Forms;

namespace LorvoVio.Presentation
{
    public class AmountFormField : FormInputEntry
    {
        public static readonly BindableProperty ExcludeDecimalPointProperty = BindableProperty.Create(nameof(ExcludeDecimalPoint), typeof(bool), typeof(FormInputCurrency), false, BindingMode.OneTime);
        public static readonly BindableProperty FormatterProperty = BindableProperty.Create(nameof(Formatter), typeof(IFormInputFormatter), typeof(FormInputBase), null, BindingMode.OneTime);
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(nameof(IsEditable), typeof(bool), typeof(AmountFormField), false, BindingMode.TwoWay, null, null, null);

        public bool ExcludeDecimalPoint
        {
            get => (bool)GetValue(ExcludeDecimalPointProperty);
            set => SetValue(ExcludeDecimalPointProperty, value);
        }

        public IFormInputFormatter Formatter
        {
            get => (IFormInputFormatter)GetValue(FormatterProperty);
            set => SetValue(FormatterProperty, value);
        }

        public bool IsEditable
        {
            get => (bool)GetValue(IsEditableProperty);
            set => SetValue(IsEditableProperty, value);
        }

        /// <summary>
        /// Writes the reformatted value back to the sender's Text, so the sender must be an
        /// AmountFormField.
        /// </summary>
        public void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsEditable)
            {
                var entry = (AmountFormField)sender;
                if (decimal.TryParse(e.NewTextValue, out decimal result))
                {
                    // The first character typed into an empty field becomes cents: typing 5 gives
                    // 5 / 100 = 0.05.
                    if (string.IsNullOrEmpty(e.OldTextValue))
                    {
                        result /= 100;
                    }
                    else if (result.DecimalDigits() > 2 && !e.IsDeletion())
                    {
                        // Typing past two decimals shifts the digits left: 0.05 followed by 3
                        // reads as 0.053, which times 10 becomes 0.53.
                        result *= 10;
                    }
                    else if (result.DecimalDigits() < 2 && e.IsDeletion())
                    {
                        // Deleting below two decimals shifts the digits right: 0.53 minus its last
                        // digit reads as 0.5, which divided by 10 gives 0.05.
                        result /= 10;
                    }
                    // The N format follows the current culture; removing commas drops comma group
                    // separators, so 1,234.50 becomes 1234.50.
                    entry.Text = result.ToString("N").Replace(",", string.Empty);
                }
                else
                {
                    // Unparsable text changes the field only when the previous text began with 0,
                    // and then writes back that previous text without its leading 0.
                    if (!string.IsNullOrEmpty(e.OldTextValue) && e.OldTextValue.StartsWith("0"))
                    {
                        entry.Text = e.OldTextValue.Remove(0, 1);
                    }
                }
            }
            else
            {
                string formattedText = MoneyInputFormatter.Format(e.NewTextValue, ExcludeDecimalPoint);
                if (Formatter!=null)
                {
                    formattedText = Formatter.Format(formattedText);
                }
                var entry = (AmountFormField)sender;
                // The first character of the formatted text is dropped whenever it is 0.
                if (!string.IsNullOrEmpty(formattedText) && formattedText.StartsWith("0"))
                {
                    entry.Text= formattedText.Remove(0, 1);
                }
                else
                {
                    entry.Text = formattedText;
                }
            }
        }
    }
}
