using System.Globalization;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.Presentation.Validations
{
    /// <summary>
    /// An amount must be more than zero. A blank field passes, since a required check covers it;
    /// text that is no number fails.
    /// </summary>
    public class FormFieldValidationPositiveAmount : FormFieldValidation
    {
        public FormFieldValidationPositiveAmount(string message) : base(message)
        {
        }

        protected override bool PerformInputValidation(object formFieldValue)
        {
            var text = formFieldValue?.ToString();
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out var amount) && amount > 0;
        }
    }
}
