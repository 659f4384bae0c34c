/*
 * Static helpers for reading FormField values safely, plus the pattern used for passwords.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model;
using LorvoVio.ViewModel.Shared.ViewModels.SharedItemSelector;

namespace LorvoVio.ViewModel.Shared
{
    public static class FormFieldUtilities
    {
        public static string GetValueFromFormField(FormField formField)
        {
            return formField?.GetValueAsString();
        }

        public static KeyValueInformation GetSelectedKeyValueInformation(FormField formField)
        {
            if (formField?.Value != null)
            {
                // Expects Value to be a ListItem whose Tag is a KeyValueInformation; any other
                // type makes one of the casts throw InvalidCastException.
                return (KeyValueInformation)((ListItem)formField.Value).Tag;
            }
            return null;
        }

        /// <summary>
        /// Lookaheads anchored at the start require no space anywhere, at least one lower-case
        /// letter, one upper-case letter, one digit and eight characters; e.g. "Abcdefg1" matches
        /// but "abcdefg1" does not.
        /// </summary>
        public static string PasswordRegularExpression = "^(?!.* )(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9])(?=.{8,})";
    }
}
