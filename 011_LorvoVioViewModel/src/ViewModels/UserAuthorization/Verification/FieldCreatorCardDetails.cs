/*
 * Field creator for the card expiry date and card verification value. It applies only to the
 * Account type when the country requirement is CardRandomDigits or BranchCodeAndCardRandomDigits;
 * a null type, a Card choice or any other requirement builds neither field. Create adds both
 * fields to the form with required and length rules, and Destroy clears both properties.
 */
using Obsato.DotNetStandard.ViewModel.Input;
using LorvoVio.Model.Customisation;

namespace LorvoVio.ViewModel.ViewModels.UserAuthorization.Verification {
    internal class FieldCreatorCardDetails : FieldCreatorBase {
        public FieldCreatorCardDetails(VerificationViewModel viewMode) : base(viewMode) { }

        public override bool MustCreate(AccountIdentificationType? accountIdentificationType,
            CountryCustomisation countryCustomisation) {
            return accountIdentificationType.HasValue && accountIdentificationType.Value == AccountIdentificationType.Account &&
                   (countryCustomisation.AccountIdentificationDataRequirement ==
                            AccountIdentificationDataRequirement.CardRandomDigits ||
                        countryCustomisation.AccountIdentificationDataRequirement ==
                            AccountIdentificationDataRequirement.BranchCodeAndCardRandomDigits);
        }

        public override void Create() {
            // A minimum and a maximum of 4 together demand exactly four characters. An empty value
            // fails the required rule, three characters fail the minimum and five fail the
            // maximum, each with its own message.
            ViewModel.CardExpiryDate = new FormField();
            ViewModel.CardExpiryDate.AddValidation(new FormFieldValidationRequired(Resources.VerificationCardExpiryDateRequiredText));
            ViewModel.CardExpiryDate.AddValidation(
                new FormFieldValidationCharactersMinimum(4, Resources.VerificationCardExpiryDateMinimumCharactersText));
            ViewModel.CardExpiryDate.AddValidation(
                new FormFieldValidationCharactersMaximum(4, Resources.VerificationCardExpiryDateMaximumCharactersText));
            ViewModel.Form.AddField(ViewModel.CardExpiryDate);

            // The same pattern pins the verification value to exactly three characters, again with
            // a separate message for each broken limit.
            ViewModel.CardVerificationValue = new FormField();
            ViewModel.CardVerificationValue.AddValidation(new FormFieldValidationRequired(Resources.VerificationCardVerificationValueRequiredText));
            ViewModel.CardVerificationValue.AddValidation(
                new FormFieldValidationCharactersMinimum(3, Resources.VerificationCardVerificationValueMinimumCharactersText));
            ViewModel.CardVerificationValue.AddValidation(
                new FormFieldValidationCharactersMaximum(3, Resources.VerificationCardVerificationValueMaximumCharactersText));
            ViewModel.Form.AddField(ViewModel.CardVerificationValue);
        }

        public override void Destroy() {
            ViewModel.CardExpiryDate = null;
            ViewModel.CardVerificationValue = null;
        }
    }
}
