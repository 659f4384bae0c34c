using System;
using Obsato.DotNetStandard.ViewModel.Input;

namespace LorvoVio.Presentation.Validations
{
    /// <summary>
    /// A name must hold at least two words, a first and a last name. A blank field passes, since
    /// a required check covers it.
    /// </summary>
    public class FormFieldValidationFirstAndLastName : FormFieldValidation
    {
        public FormFieldValidationFirstAndLastName(string message) : base(message)
        {
        }

        protected override bool PerformInputValidation(object formFieldValue)
        {
            var text = formFieldValue?.ToString();
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            return text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length >= 2;
        }
    }
}
