/*
 * Builds preconfigured FormField instances with their validation rules. Each generator starts from
 * an empty-string field and adds validators in the order of its AddValidation calls. Country
 * customisation values decide which validators are added, or whether a field is made at all.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Customisation;
using LorvoVio.Presentation.Validations;
using LorvoVio.ViewModel.Resources;
using TransactionsViewModelResources = LorvoVio.ViewModel.Resources.TransactionsViewModelResources;

namespace LorvoVio.ViewModel.Shared
{
    public static class FormFieldGenerator
    {
        public static FormField GenerateAmountFormField()
        {
            // The amount must be present and must pass the positive-amount rule, each with its own
            // message.
            var amountField = new FormField(string.Empty);
            amountField.AddValidation(new FormFieldValidationRequired(TransactionsViewModelResources.FormAmountRequiredMessage));
            amountField.AddValidation(new FormFieldValidationPositiveAmount(TransactionsViewModelResources.FormAmountNonNegativeMessage));

            return amountField;
        }

        public static FormField GenerateNewRecipientName(CountryCustomisationBeneficiaryName beneficiaryName, int maximumLength)
        {
            var nameField = new FormField(string.Empty);
            // Both first-and-last variants make the name required; only the customisable-length
            // variant also adds the first-and-last-name rule.
            var isFirstAndLastMode = (beneficiaryName == CountryCustomisationBeneficiaryName.FirstAndLastName ||
                                     beneficiaryName == CountryCustomisationBeneficiaryName.FirstAndLastNameWithCustomisableMaximumLength);

            // Zero and anything above 60 fall back to 60: 0 gives 60, 80 gives 60, and 35 stays
            // 35.
            if (maximumLength == 0 || maximumLength > 60)
            {
                maximumLength = 60;
            }

            if (isFirstAndLastMode)
            {
                nameField.AddValidation(new FormFieldValidationRequired(ViewModelResources.NewBeneficiaryNameRequiredMessage));
            }

            if (beneficiaryName == CountryCustomisationBeneficiaryName.FirstAndLastNameWithCustomisableMaximumLength)
            {
                nameField.AddValidation(new FormFieldValidationFirstAndLastName(ViewModelResources.NewBeneficiaryNameFirstAndLastMessage));
            }

            // Added in every mode, and the message is formatted with the adjusted length, so a
            // request for 80 reports 60.
            nameField.AddValidation(new FormFieldValidationCharactersMaximum(maximumLength, string.Format(ViewModelResources.NewBeneficiaryNameCharactersMaximumMessage, maximumLength)));

            return nameField;
        }

        /// <summary>
        /// Returns null unless the reference goes to the recipient or to both, so callers must
        /// handle a missing field.
        /// </summary>
        public static FormField GenerateTransactionReference(CountryCustomisationReference reference, int maximumLength)
        {
            FormField transactionReference = null;

            if (reference == CountryCustomisationReference.ReferenceToRecipient || reference == CountryCustomisationReference.ReferenceToBoth)
            {
                transactionReference = new FormField(string.Empty);

                if (reference == CountryCustomisationReference.ReferenceToBoth)
                {
                    transactionReference.AddValidation(new FormFieldValidationRequired(ViewModelResources.CountryCustomisationReferenceRequiredMessage));
                }

                // A maximum of zero or below adds no length limit.
                if (maximumLength > 0)
                {
                    transactionReference.AddValidation(new FormFieldValidationCharactersMaximum(maximumLength, string.Format(ViewModelResources.MaximumCharactersMessage,maximumLength)));
                }
            }

            return transactionReference;
        }
    }
}
